using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FenteRa.SeldaNor.Controls.Model {
    
    using FenteRa.SeldaNor.DortaRen;
    using FenteRa.SeldaNor.DortaRen.Domain;

    public sealed class EvidenceFile : IEquatable<EvidenceFile> {
        
        public EvidenceFile() {
            FileName = string.Empty;
            FullPath = null;
            IsFileSizeValid = true;
            IsFileTypeValid = true;
            IsFileAvailable = true;
            IsDocumentPublic = true;
            // All flags start true and only CreateEvidenceFile clears them, so a bare instance
            // reports valid.
            EvidenceDescrDocTypes = new List<EvidenceDescription>();
        }

        /// <summary>
        /// Creates an instance of EvidenceFile based on input parameters. This is used to check that
        /// a valid file of :
        /// a) file exists
        /// b) size above 0
        /// c) type listed in the valid types.
        /// Also note that filename may contain a filesize modifier ("[*]") that marks the file size as invalid.
        /// </summary>
        public static EvidenceFile CreateEvidenceFile(string path, string filename, string cocode, string guid, List<AFFileType> validTypes) {
            EvidenceFile result = new EvidenceFile();
            string aFileName = filename;
            if (filename.StartsWith("[*]")) {
                aFileName = filename.Replace("[*]", string.Empty);
                result.IsFileSizeValid = false;
            }

            string afStdFileName = path + FileUtil.CreateAFStdFileName(cocode, guid, aFileName);
  
            if (File.Exists(afStdFileName)) {
                FileInfo finfo = new FileInfo(afStdFileName);
                long fileSize = finfo.Length;
                // &= keeps a false already set by the "[*]" marker; a zero-byte file also fails.
                result.IsFileSizeValid &= fileSize > 0;

                // This yields the dot plus lowercase text, e.g. ".pdf", and the match is
                // case-sensitive, so validTypes extensions must be stored in that form.
                string fileType = Path.GetExtension(afStdFileName).ToLower();
                AFFileType ft = validTypes.FirstOrDefault(o => o.Extension.Equals(fileType));
                result.IsFileTypeValid = (ft != null);
                result.FullPath = afStdFileName;
            } else {
                // A missing file keeps IsFileTypeValid true and FullPath null; IsValid still fails
                // through IsFileAvailable.
                result.IsFileAvailable = false;
            }
            result.FileName = aFileName;
            return result;
        }

        public string FileName { get; set; }
        
        public string FullPath { get; set; }

        public string FullPathWithoutExtension {
            get {
                string ext = Path.GetExtension(FullPath);
                // Requires FullPath to be set. Only the trailing extension is cut. Example:
                // "C:\d\a.pdf" gives "C:\d\a." with the dot kept; "C:\d\a" gives "C:\d\a.".
                return FullPath.Substring(0, FullPath.Length - ext.Length) + ".";
            }
        }

        public bool IsFileSizeValid { get; set; }
        
        public bool IsFileTypeValid { get; set; }
        
        public bool IsFileAvailable { get; set; }

        public bool IsDocumentPublic { get; set; }

        /// <summary>
        /// Returns true when the document has at least one description and all its descriptions are valid.
        /// </summary>       
        public bool PassesValidation {
            get {
                if (EvidenceDescrDocTypes.Count > 0) {
                    // An empty list fails, as does any single invalid description.
                    return EvidenceDescrDocTypes.FirstOrDefault(o => o.IsValid == false) == null;
                } else {
                    return false;
                }
            }
        }

        public List<EvidenceDescription> EvidenceDescrDocTypes { get; set; }

        public string EvidenceDescrFormatted {
            get {
                if (EvidenceDescrDocTypes.Count > 0) {
                    // Only the first description's type is shown.
                    return EvidenceDescrDocTypes[0].DocumentType;
                } else {
                    return string.Empty;
                }
            }
        }

        public bool IsValid {
            get {
                // Covers only the file checks; descriptions are checked separately by
                // PassesValidation.
                return IsFileSizeValid && IsFileTypeValid && IsFileAvailable;
            }
            
        }

        public bool Equals(EvidenceFile other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(this, other)) {
                return true;
            }
            // Files are identified by FileName alone, compared case-sensitively, after the "[*]"
            // marker has been stripped.
            return Equals(other.FileName, FileName);
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            if (ReferenceEquals(this, obj)) {
                return true;
            }
            if (!(obj is EvidenceFile)) {
                return false;
            }
            return Equals((EvidenceFile) obj);
        }

        public override int GetHashCode() {
            if (FileName == null) {
                return 0;
            }
            return FileName.GetHashCode();
        }

        public static bool operator ==(EvidenceFile left, EvidenceFile right) {
            return Equals(left, right);
        }

        public static bool operator !=(EvidenceFile left, EvidenceFile right) {
            return !Equals(left, right);
        }
    } // end of EvidenceFile
}
