/*
 * Loads, validates, indexes and saves the application's XML settings: the document type catalogue,
 * allowed evidence file types, per-MIME-type size limits and several URLs, plus two smaller option
 * sets kept in separate files. ReadAFSettingsFromXml deserializes the primary file, or promotes
 * the temp file when the primary is missing, then calls Validate and Init in that order, so only
 * instances it returns have a filled code lookup. WriteAFSettingsToXml writes the temp file first
 * and then swaps it in, and the reader's temp-file path recovers from an interrupted swap.
 * AFSubroSettings and AFUserSettings each read and write their own file and fall back to defaults
 * when reading fails.
 */
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.Exception;
using log4net;
using MimeTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using System.Xml;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen
{
    [XmlRoot("settings")]
    public class AFSettingsManager
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(AFSettingsManager));

        /// <summary>
        /// ReadAFSettingsFromXml and WriteAFSettingsToXml both build their paths from these two
        /// names in the given folder: the writer serializes to the temp name and renames it to the
        /// primary name, and the reader falls back to the temp name when the primary file is
        /// absent.
        /// </summary>
        public static readonly string PRIMARY_FILENAME = "AFSettings.xml";
        private static readonly string TEMP_FILENAME = "AFSettings_New.xml";

        /// <summary>
        /// Maps each DocumentType code to its entry; only Init fills it, so it stays empty on an
        /// instance made by the constructor and is not refreshed when DocumentTypes is reassigned
        /// later.
        /// </summary>
        private readonly Dictionary<string, AFDocumentType> documentTypeLookup;
        private List<AFDocumentType> documentTypes = null;


        /// <summary>
        /// XmlSerializer calls this constructor before applying the elements it finds, so these
        /// values stay as defaults for any element missing from the file; for example, without a
        /// maxEvidenceFileSize element the limit remains 20971520.
        /// </summary>
        public AFSettingsManager()
        {
            this.documentTypes = new List<AFDocumentType>();
            this.documentTypeLookup = new Dictionary<string, AFDocumentType>();
            this.ValidEvidenceFileTypes = new List<AFFileType>();
            this.MaxEvidenceFileSize = 20971520;
            this.MaxSizeTypes = new List<AFMaxSizeType>();
        }

        [XmlElement("maxEvidenceFileSize")]
        public long MaxEvidenceFileSize { get; set; }

        [XmlElement("webDAVUrl")]
        public string WebDAVUrl { get; set; }

        [XmlElement("trsCreateCaseUrl")]
        public string TrsCreateCaseUrl { get; set; }

        [XmlElement("dynatraceApplicationId")]
        public string DynatraceApplicationId { get; set; }

        [XmlElement("dynatraceBeaconUrl")]
        public string DynatraceBeaconUrl { get; set; }

        [XmlElement("dynatraceBeaconTimeout")]
        public int? DynatraceBeaconTimeout { get; set; }

        /// <summary>
        /// The types in the evidence validation section
        /// </summary>
        [XmlArray("validEvidenceTypes")]
        [XmlArrayItem("fileType")]
        public List<AFFileType> ValidEvidenceFileTypes { get; set; }

        /// <summary>
        /// Should be no null items in the document types list
        /// </summary>
        [XmlArray("docTypes")]
        [XmlArrayItem("documentType")]
        public List<AFDocumentType> DocumentTypes
        {
            // A null assignment is replaced by an empty list, so the backing list is never null
            // and Validate and the lookup methods can iterate it without null checks.
            set { this.documentTypes = (value == null ? new List<AFDocumentType>() : value); }
            get { return this.documentTypes; }
        }

        [XmlArray("maxSizeTypes")]
        [XmlArrayItem("maxSizeType")]
        public List<AFMaxSizeType> MaxSizeTypes { get; set; }

        /// <summary>
        /// Maps the extension to a MIME type and scans every MaxSizeTypes entry; the last entry
        /// whose MimeTypes contains that type wins, and MaxEvidenceFileSize is used when none
        /// matches. For example, if the type appears in two entries with sizes 5000 and then 8000,
        /// the result is 8000; with no match and no maxEvidenceFileSize element, it is 20971520.
        /// </summary>
        public long GetMaxSizeByExt(string extension)
        {
            var defaultSize = this.MaxEvidenceFileSize;
            var mimeType = MimeTypeMap.GetMimeType(extension);

            foreach (AFMaxSizeType type in MaxSizeTypes)
            {
                if (type.MimeTypes.Contains(mimeType))
                {
                    defaultSize = type.Size;
                }
            }

            return defaultSize;
        }

        [XmlIgnore]
        public Dictionary<string, AFDocumentType> DocumentTypeLookup
        {
            get
            {
                return this.documentTypeLookup;
            }
        }

        /// <summary>
        /// Answers from the Init-built lookup only, so it returns false for every code on an
        /// instance that did not come from ReadAFSettingsFromXml; a null code makes ContainsKey
        /// throw ArgumentNullException, whereas GetDocumentTypeByCode accepts null.
        /// </summary>
        public bool DocTypeExists(string docTypeCode)
        {
            if (!this.DocumentTypeLookup.ContainsKey(docTypeCode))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Goes through GetDocumentTypeByCode, so an unknown code logs an error and yields the
        /// BasicDocumentType of a placeholder entry instead of failing.
        /// </summary>
        public BasicDocumentType CreateDocType(string docTypeCode)
        {
           return this.GetDocumentTypeByCode(docTypeCode).BasicDocumentType;
        }

        /// <summary>
        /// Creates a new AFDocumentType from the given document type code or from scratch and
        /// reports the doc type error if the given type is not in the config file.
        /// </summary>
        /// <param name="docTypeCode">the document type code to use for the new document</param>
        /// <returns>an "initialized" AFDocumentType</returns>
        public AFDocumentType GetDocumentTypeByCode(string docTypeCode)
        {
            // Null becomes empty so that TryGetValue and ToUpper do not throw; a null code
            // therefore falls through to a placeholder whose description is "** UNKNOWN (DOCTYPE:
            // '') **".
            docTypeCode = docTypeCode ?? string.Empty;

            AFDocumentType docType;

            if (this.DocumentTypeLookup.TryGetValue(docTypeCode, out docType))
            {
                return docType;
            }

            log.Error("Failed to find a doctype match for " + docTypeCode);

            // The placeholder is built fresh and never added to the lookup, so repeated calls with
            // the same unknown code log again and return distinct objects; for code "ab" the
            // description is "** UNKNOWN (DOCTYPE: 'AB') **" while DocumentType keeps "ab".
            docType = new AFDocumentType()
            {
                DocumentType = docTypeCode,
                DocumentDescription = "** UNKNOWN (DOCTYPE: '" + docTypeCode.ToUpper() + "') **"
            };
            return docType;
        }

        public List<AFDocumentType> GetDocumentTypesByDomain(ApplicationDomain domain, ApplicationSubDomain subDomain)
        {
            List<AFDocumentType> typesToReturn = new List<AFDocumentType>();

            foreach (AFDocumentType docType in this.DocumentTypes.Where(o => o.Domain == domain && o.SubDomain == subDomain))
            {
                // Keeps only the first entry per code in DocumentTypes order: for entries (A,
                // "Zeta"), (B, "Beta"), (A, "Alpha"), the second A is dropped and the sorted
                // result is B "Beta" then A "Zeta".
                int index = typesToReturn.FindIndex(o => o.DocumentType == docType.DocumentType);

                if (index < 0)
                {
                    typesToReturn.Add(docType);
                }
            }

            return typesToReturn.OrderBy(o => o.DocumentDescription).ToList<AFDocumentType>();
        }

        /// <summary>
        /// Return the first doc type with the given description otherwise returns null.
        /// </summary>
        /// <returns>the first matching doc type or null if there is no match</returns>
        public AFDocumentType GetDocumentTypeByDescr(string descr, ApplicationDomain domain = ApplicationDomain.SUBROGATION, string program = "A")
        {
            AFDocumentType foundDocType = null;

            // The program argument is upper-cased before comparing, and null becomes empty; an
            // empty or blank program turns the program filter off, so only the domain is checked.
            program = (program == null ? string.Empty : program.ToUpper());

            List<AFDocumentType> listToCheck = null;

            if (string.IsNullOrWhiteSpace(program))
            {
                listToCheck = this.DocumentTypes.Where(o =>o.Domain == domain).ToList<AFDocumentType>();
            }
            else
            {
                // Program comparison is ordinal and case-sensitive on the entry side: argument "a"
                // becomes "A" and matches entries with Program "A" but not "a". Entries are known
                // to have a non-null Program only after Validate has run on them.
                listToCheck = this.DocumentTypes.Where(o => o.Domain == domain && o.Program.Equals(program)).ToList<AFDocumentType>();
            }

            foreach (AFDocumentType docType in listToCheck)
            {
                // Description matching is exact and case-sensitive, and the first match in
                // DocumentTypes order is returned; null means no entry matched.
                if (docType.DocumentDescription.Equals(descr))
                {
                    foundDocType = docType;
                    break;
                }
            }

            return foundDocType;
        }

        /// <summary>
        /// Create lookups and do any object initialization needed
        /// </summary>
        private void Init()
        {
            // Duplicate codes keep the first entry in file order, because the ContainsKey check
            // skips later ones where Add would otherwise throw ArgumentException. Validate has
            // already rejected blank codes, so every key is non-null.
            foreach (AFDocumentType docType in this.DocumentTypes)
            {
                if (!this.DocumentTypeLookup.ContainsKey(docType.DocumentType))
                {
                    this.DocumentTypeLookup.Add(docType.DocumentType, docType);
                }
           }
        }


        /// <summary>
        /// Validates all of the settings.  If an error is found then an exception will be thrown.
        /// </summary>
        private void Validate()
        {
            // Checks run in this order and the first failure throws, so a file with several
            // problems reports only the first; list counts and the three scalar settings are
            // checked before any per-entry check.
            if (this.documentTypes.Count == 0)
            {
                throw new DocumentTypeValidationException("No document type elements found");
            }

            if (this.ValidEvidenceFileTypes.Count == 0)
            {
                throw new FileTypeValidationException("No file type elements found");
            }

            if (this.MaxEvidenceFileSize <= 0)
            {
                throw new IOException("MAX evidence file size must be greater than 0");
            }

            if (string.IsNullOrWhiteSpace(this.WebDAVUrl))
            {
                throw new IOException("WebDAV Url must not be empty or null");
            }

            if (string.IsNullOrWhiteSpace(this.TrsCreateCaseUrl))
            {
                throw new IOException("Add new TRS case URL must not be empty or null");
            }

            foreach (AFDocumentType docType in this.DocumentTypes)
            {
                // Program is only checked for null, so an empty Program passes, whereas
                // DocumentType and DocumentDescription must be non-blank.
                if (docType.Program == null)
                {
                    throw new DocumentTypeValidationException("Program element is missing");
                }

                if (docType.Domain == ApplicationDomain.UNKNOWN)
                {
                    throw new DocumentTypeValidationException("Domain element is missing or empty");
                }

                if (string.IsNullOrWhiteSpace(docType.DocumentType))
                {
                    throw new DocumentTypeValidationException("DocumentType element is missing or empty");
                }

                if (string.IsNullOrWhiteSpace(docType.DocumentDescription))
                {
                    throw new DocumentTypeValidationException("DocumentDescription element is missing or empty");
                }
            }

            foreach (AFFileType fileType in this.ValidEvidenceFileTypes)
            {
                if (string.IsNullOrWhiteSpace(fileType.Extension))
                {
                    throw new FileTypeValidationException("Extension element is missing or empty");
                }

                if (string.IsNullOrWhiteSpace(fileType.MimeType))
                {
                    throw new FileTypeValidationException("Mimetype element is missing or empty");
                }
            }
        }

        /// <summary>
        /// This method attempts to read the primary settings file; if that file is missing then it will attempt to rename the temp
        /// settings file to the primary file name and read it instead.
        /// </summary>
        public static AFSettingsManager ReadAFSettingsFromXml(string docTypesFolder)
        {
            AFSettingsManager afSettings = null;
            XmlSerializer serializer = new XmlSerializer(typeof(AFSettingsManager));
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            //required to make sure no dtd or internal entities are loaded
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            string primarySettingFileName = Sanitizer.SanitizeFileName(Path.Combine(docTypesFolder, PRIMARY_FILENAME));

            log.Info("Attempting to read AF Settings from XML Primary file: '" + primarySettingFileName + "'");

            // There are three cases: the primary file is read directly; if only the temp file
            // exists, it is renamed to the primary name, its existence is confirmed, and then it
            // is read; if neither exists, FileNotFoundException is thrown. Deserialization errors
            // are not caught here and reach the caller.
            if (File.Exists(primarySettingFileName))
            {
                using (FileStream fs = new FileStream(primarySettingFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (XmlReader reader = XmlReader.Create(fs, readerSettings))
                {
                    afSettings = (AFSettingsManager)serializer.Deserialize(reader);
                }
            }
            else if (File.Exists(Path.Combine(docTypesFolder, TEMP_FILENAME)))
            {
                log.Warn("The AF Settings file " + primarySettingFileName + " was not available but temp file " + TEMP_FILENAME + " was available");

                File.Move(Path.Combine(docTypesFolder.SanitizeFileName(), TEMP_FILENAME), primarySettingFileName);

                if (File.Exists(primarySettingFileName))
                {
                    log.Info("Rename from " + TEMP_FILENAME + " to " + primarySettingFileName + " was successful");

                    using (FileStream fs = new FileStream(primarySettingFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (XmlReader reader = XmlReader.Create(fs, readerSettings))
                    {
                        afSettings = (AFSettingsManager)serializer.Deserialize(reader);
                    }
                }
                else
                {
                    throw new IOException("Unable to rename " + TEMP_FILENAME + " to " + primarySettingFileName);
                }
            }
            else
            {
                throw new FileNotFoundException("AF Settings Manager could not find: " + primarySettingFileName);
            }

            // this will throw exception for bad files so no need to clean up the new settings manager object
            afSettings.Validate();
            // Init follows Validate so the lookup is built only from a catalogue that passed every
            // check.
            afSettings.Init();

            return afSettings;
        }

        /// <summary>
        /// Writes the AF settings class to an XML file.  Mostly useful for first time set up
        /// or as helpful to write a new xml file and then replace the file read by the AF client API.
        /// </summary>
        /// <param name="settingsMgr">the AF settings class to be serialized to the xml file</param>
        /// <param name="path">the path of the file to save</param>
        /// <returns>true if successful</returns>
        public static bool WriteAFSettingsToXml(AFSettingsManager settingsMgr, string path)
        {
            // Serializes to the temp file first, then deletes the primary file and renames the
            // temp file into its place. If the process stops between the delete and the rename,
            // the temp file remains and ReadAFSettingsFromXml promotes it on the next read.
            log.Info("Write AFSettings to: " + path);

            bool retVal = true;
            string newSettingsFileName = Sanitizer.SanitizeFileName(Path.Combine(path, TEMP_FILENAME));
            string primarySettingFileName = Sanitizer.SanitizeFileName(Path.Combine(path, PRIMARY_FILENAME));

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AFSettingsManager));
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

                //prevent output of default namespaces when serializing
                ns.Add("", "");

                // The false argument overwrites any temp file left from an earlier attempt.
                using (TextWriter writer = new StreamWriter(newSettingsFileName, false))
                {
                    serializer.Serialize(writer, settingsMgr, ns);
                }

                // FileUtil.DeleteFile logs and swallows its own errors, so this existence check is
                // what detects a failed delete; in that case the method returns false and the new
                // settings stay in the temp file.
                FileUtil.DeleteFile(primarySettingFileName);
                if (!File.Exists(primarySettingFileName))
                {
                    File.Move(newSettingsFileName, primarySettingFileName);
                }
                else
                {
                    log.Error("Unable to replace AF settings with new version");
                    retVal = false;
                }
            }
            catch (System.Exception e)
            {
                log.Error("Exception while writing AF settings xml file", e);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// This method is used to convert an AF Settings object to a string
        /// </summary>
        /// <param name="settingsMgr">the AF settings object to convert to a string</param>
        /// <returns>the string that was teh xml representation passed in object or null if there was an error</returns>
        public static string WriteAFSettingsToXml(AFSettingsManager settingsMgr)
        {
            // Runs the same serialization as the file writer but into memory, and returns the XML
            // text, or null after logging when serialization throws.
            string returnStr = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AFSettingsManager));
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

                //prevent output of default namespaces when serializing
                ns.Add("", "");

                using (Utf8StringWriter writer = new Utf8StringWriter())
                {
                    serializer.Serialize(writer, settingsMgr, ns);
                    returnStr = writer.ToString();
                }
            }
            catch (System.Exception e)
            {
                log.Error("Exception while writing AF settings to an XML string", e);
                returnStr = null;
            }

            return returnStr;
        }
    }

    /// <summary>
    /// Two alert flags stored in their own file under the root element SubroOptions, independent of
    /// the main settings file.
    /// </summary>
    [XmlRoot("SubroOptions")]
    public class AFSubroSettings
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(AFSubroSettings));

        /// <summary>
        /// These defaults apply to elements missing from a file being read; the read fallback
        /// replaces both with the caller's values.
        /// </summary>
        public AFSubroSettings()
        {
            this.AlertNoCase = true;
            this.AlertOneCase = false;
        }

        [XmlElement("AlertNoCase")]
        public bool AlertNoCase
        { get; set; }

        [XmlElement("AlertOneCase")]
        public bool AlertOneCase
        { get; set; }


        /// <summary>
        /// Returns the parsed options; on any failure reading or parsing pathToFile, including a
        /// missing file, it logs a warning and returns a new object holding alertNoCase and
        /// alertOneCase instead.
        /// </summary>
        public static AFSubroSettings ReadSubroSettingsFromXml(string pathToFile, bool alertNoCase, bool alertOneCase)
        {
            AFSubroSettings subroSettings = null;
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            //required to make sure no dtd or internal entities are loaded
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AFSubroSettings));

                using (FileStream fs = new FileStream(pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (XmlReader reader = XmlReader.Create(fs, readerSettings))
                {
                    subroSettings = (AFSubroSettings)serializer.Deserialize(reader);
                }
            }
            catch (System.Exception ex)
            { 
                log.Warn("Error trying to read subro settings", ex);
                //return a new settings object & write the defaults to a file
                subroSettings = new AFSubroSettings();
                subroSettings.AlertNoCase = alertNoCase;
                subroSettings.AlertOneCase = alertOneCase;

                // Saving the fallback lets later reads find the file, but the write result is not
                // checked, so the same object is returned whether or not saving worked.
                WriteSubroSettingsToXml(subroSettings, pathToFile);
            }

            return subroSettings;
        }

        /// <summary>
        /// Overwrites filePath with the serialized options and returns false, after logging, on any
        /// exception.
        /// </summary>
        public static bool WriteSubroSettingsToXml(AFSubroSettings subroSettings, string filePath)
        {

            bool success = true;

            TextWriter writer = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AFSubroSettings));
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

                //prevent output of default namespaces when serializing
                ns.Add("", "");

                writer = new StreamWriter(filePath);

                serializer.Serialize(writer, subroSettings, ns);

                writer.Close();
            }
            catch (System.Exception ex)
            {
                log.Error("Error trying to write subro settings", ex);
                success = false;
            }
            finally
            {
                // Closes the writer when serialization threw before the Close in the try block; on
                // the success path this second Close has no further effect on a StreamWriter.
                if (writer != null)
                {
                    writer.Close();
                }
            }

            return success;
        }
    }

    /// <summary>
    /// Per-user state holding the selected domain, the previous case reference and the list of
    /// previous case associations, under the root element SeldaNorUserSettings.
    /// </summary>
    [XmlRoot("SeldaNorUserSettings")]
    public class AFUserSettings
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(AFUserSettings));

        /// <summary>
        /// A fresh object has an empty reference, the SUBROGATION domain and an empty list, and
        /// these remain for elements missing from a file being read and for the read fallback.
        /// </summary>
        public AFUserSettings()
        {
            this.PrevCaseReference = string.Empty;
            //the default domain is the subro domain
            this.Domain = ApplicationDomain.SUBROGATION;

            this.PrevCaseAssociations = new List<SubroCaseAssociation>();
        }

        [XmlElement("Domain")]
        public ApplicationDomain Domain
        { get; set; }

        [XmlElement("PreviousCaseReference")]
        public string PrevCaseReference
        { get; set; }

        [XmlArray("PrevCaseAssociations")]
        [XmlArrayItem("caseAssociation")]
        public List<SubroCaseAssociation> PrevCaseAssociations
        { get; set; }


        /// <summary>
        /// Any read or parse failure, including a missing file, is logged and replaced by a default
        /// object; unlike the subro reader, nothing is written back, so the file stays missing
        /// until WriteUserSettingsToXml is called.
        /// </summary>
        public static AFUserSettings ReadUserSettingsFromXml(string pathToFile)
        {
            AFUserSettings userSettings = null;
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            //required to make sure no dtd or internal entities are loaded
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AFUserSettings));

                using (FileStream fs = new FileStream(pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (XmlReader reader = XmlReader.Create(fs, readerSettings))
                {
                    userSettings = (AFUserSettings)serializer.Deserialize(reader);
                }
            }
            catch (System.Exception ex)
            {
                log.Error("Error trying to read user settings", ex);
                //return a new settings object
                userSettings = new AFUserSettings();
            }

            return userSettings;
        }

        /// <summary>
        /// Uses the same write, close and finally-close steps as WriteSubroSettingsToXml,
        /// overwriting filePath and returning false after logging on any exception.
        /// </summary>
        public static bool WriteUserSettingsToXml(AFUserSettings userSettings, string filePath)
        {
            bool success = true;
            TextWriter writer = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AFUserSettings));
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

                //prevent output of default namespaces when serializing
                ns.Add("", "");

                writer = new StreamWriter(filePath);

                serializer.Serialize(writer, userSettings, ns);

                writer.Close();
            }
            catch (System.Exception ex)
            {
                log.Error("Error trying to write user settings", ex);
                success = false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }

            return success;
        }
    }
}
