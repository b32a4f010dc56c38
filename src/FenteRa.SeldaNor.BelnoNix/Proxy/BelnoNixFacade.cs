using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security;

using AFClient;
using FenteRa.SeldaNor.Base;
using FenteRa.SeldaNor.Entity;

namespace FenteRa.SeldaNor.Proxy
{
    /// <summary>
    /// The BelnoNix jobs' way to the AF Client (through its instance handle), to Ghostscript and to
    /// the document table.
    /// </summary>
    public class BelnoNixFacade
    {
        private readonly string userId;
        private readonly SecureString password;
        private readonly BelnoNixDao oBelnoNixDao = new BelnoNixDao();

        public BelnoNixFacade(string userId, SecureString password)
        {
            this.userId = userId;
            this.password = password;
        }

        /// <summary>
        /// Opens an AF Client instance and logs in with the account of seldanor.properties. On a
        /// refused login the instance is closed and the handle is IntPtr.Zero.
        /// </summary>
        public bool OpenSeldaNorAndLogin(out IntPtr hInstance, out bool internetConnection)
        {
            hInstance = AFClientApi.Open();
            internetConnection = NetworkInterface.GetIsNetworkAvailable();
            if (AFClientApi.Login(hInstance, userId, new NetworkCredential("", password).Password))
            {
                return true;
            }
            BelnoNixLogger.WriteWarningLog("AF Client login refused for " + userId);
            CloseSeldaNor(hInstance);
            hInstance = IntPtr.Zero;
            return false;
        }

        public void CloseSeldaNor(IntPtr hInstance)
        {
            AFClientApi.Close(hInstance);
        }

        /// <summary>
        /// The documents the AF Client returns, less those already downloaded completely.
        /// </summary>
        public List<AFDocumentTransferObject> GetDocumentTransferObjects(IntPtr hInstance)
        {
            List<string> downloaded = new List<string>();
            oBelnoNixDao.Update(store => downloaded.AddRange(store.Documents.Where(d => d.DownloadComplete).Select(d => d.SubjectID)));

            List<AFDocumentTransferObject> transferObjects = new List<AFDocumentTransferObject>();
            foreach (ReturnedDocument returned in AFClientApi.GetReturnedDocuments(hInstance).Where(d => !downloaded.Contains(d.SubjectID)))
            {
                AFDocumentTransferObject transferObject = new AFDocumentTransferObject() { SubjectID = returned.SubjectID };
                foreach (AFDocumentAttribute attribute in Enum.GetValues(typeof(AFDocumentAttribute)))
                {
                    string value;
                    if (returned.Attributes.TryGetValue(attribute.ToString(), out value))
                    {
                        transferObject.Attributes[attribute] = value;
                    }
                }
                foreach (byte[] attachment in returned.Attachments)
                {
                    transferObject.Attachments.Add(new AFAttachment() { AttachmentByteStream = new MemoryStream(attachment) });
                }
                transferObjects.Add(transferObject);
            }
            return transferObjects;
        }

        public void InsertAFDocument(AFDocument oAFDocument)
        {
            oBelnoNixDao.Update(store => store.Documents.Add(oAFDocument));
        }

        /// <summary>
        /// Marks the latest row of the document's subject as downloaded, with its no-spool file name.
        /// </summary>
        public void MarkFileDownloadComplete(AFDocument oAFDocument)
        {
            oBelnoNixDao.Update(store =>
            {
                AFDocument row = store.Documents.LastOrDefault(d => d.SubjectID == oAFDocument.SubjectID && !d.DownloadComplete);
                if (row != null)
                {
                    row.NoSpoolFileName = oAFDocument.NoSpoolFileName;
                    row.DownloadComplete = true;
                }
            });
            oAFDocument.DownloadComplete = true;
        }

        /// <summary>
        /// Optimizes TempFolder/baseName.pdf with Ghostscript into TempFolder/baseName_opt.pdf and
        /// returns that file name, or null when Ghostscript fails (exit code in LastGhostScriptError).
        /// </summary>
        public string StartGhostScript(string sBaseFileName, bool suppressPDFBookMarks)
        {
            string sInput = Path.Combine(AFProperties.Instance.TempFolder, sBaseFileName + ".pdf");
            string sOutputName = sBaseFileName + "_opt.pdf";
            string sOutput = Path.Combine(AFProperties.Instance.TempFolder, sOutputName);
            AFProperties.Instance.LastGhostScriptError = BelnoNix.GhostScript.PdfWrite(sInput, sOutput, suppressPDFBookMarks ? " -dNO_PDFMARK_OUTLINES" : "");
            if (AFProperties.Instance.LastGhostScriptError != 0 || !File.Exists(sOutput))
            {
                return null;
            }
            return sOutputName;
        }

        /// <summary>
        /// Sends TempFolder/fileName to the AF Client's scan-doc.
        /// </summary>
        public bool ScanDocuments(IntPtr hInstance, string sFileName)
        {
            return AFClientApi.ScanDoc(hInstance, Path.Combine(AFProperties.Instance.TempFolder, sFileName));
        }

        /// <summary>
        /// Marks the spool rows of these files as scanned.
        /// </summary>
        public void MarkDocumentScanned(List<string> fileNames, string sMergedFile)
        {
            oBelnoNixDao.Update(store =>
            {
                foreach (AFSpoolRecord record in store.SpoolRecords.Where(r => fileNames.Contains(r.FileName)))
                {
                    record.Scanned = true;
                    record.MergedFileName = sMergedFile;
                }
            });
        }
    }
}
