/*
 * Handles at most one document per call from an opened instance: it takes the first transfer
 * object returned, saves a database record, writes the first attachment to the temp folder after a
 * hash check, and marks the download complete. GetDocuments drives the flow, and createNoSpoolFile
 * checks the hash and writes the file. toFileNamePart makes the subject usable inside that file
 * name. A hash mismatch throws AttachmentHashMismatchException after the database insert, so
 * MarkFileDownloadComplete is skipped for that document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

using FenteRa.SeldaNor.Base;
using FenteRa.SeldaNor.Entity;
using FenteRa.SeldaNor.Proxy;

namespace FenteRa.SeldaNor.BelnoNix
{
    public class Downloader
    {
        BelnoNixFacade oBelnoNixFacade;
        BelnoNixDao oBelnoNixDao;

        public Downloader(BelnoNixFacade oBelnoNixFacade)
        {
            this.oBelnoNixFacade = oBelnoNixFacade;

            oBelnoNixDao = new BelnoNixDao();
        }

        public void GetDocuments(IntPtr hPtrSeldaNorInstance)
        {
            List<AFDocumentTransferObject> lstDocumentTransferObjects = null;
            AFDocumentTransferObject transferObject;
            AFDocument oAFDocument;


            lstDocumentTransferObjects = oBelnoNixFacade.GetDocumentTransferObjects(hPtrSeldaNorInstance);
            if (lstDocumentTransferObjects.Count == 0)
            {
                BelnoNixLogger.WriteInformationLog("No Document to be downloaded");
                return;
            }

            // Only the first transfer object is handled per call; other entries in the list are
            // left untouched here.
            transferObject = lstDocumentTransferObjects[0];

            // DateTime.Parse uses the current culture and throws on text it cannot read, before
            // anything is saved.
            oAFDocument = new AFDocument() { ReceivedDate = DateTime.Parse(transferObject.Attributes[AFDocumentAttribute.ReceivedDateTime]),
                                             SubjectID = transferObject.SubjectID
                                           };
                 
            BelnoNixLogger.WriteInformationLog("Saving to database");
             
            // The insert comes before the file is written, so a later hash mismatch leaves an
            // inserted record that was never marked complete.
            this.oBelnoNixFacade.InsertAFDocument(oAFDocument);
            // Attached after the insert because createNoSpoolFile reads the attachments and
            // attributes from this property.
            oAFDocument.DocumentTransferObject = transferObject;

            BelnoNixLogger.WriteInformationLog("Creating the no-spool file");
            this.createNoSpoolFile(oAFDocument);

            BelnoNixLogger.WriteInformationLog("NO_SPOOL' File Created Successfully");
            // Reached whenever createNoSpoolFile returns, including the no-attachment case, where
            // NoSpoolFileName is left unset by this code.
            this.oBelnoNixFacade.MarkFileDownloadComplete(oAFDocument);

            BelnoNixLogger.WriteInformationLog("Document Table Updated Successfully");

            return;
        }

        private void createNoSpoolFile(AFDocument oDocument)
        {
            string sFilePath;
            string sHashValue, sCalculatedHashValue;

            AFDocumentTransferObject transferObject = oDocument.DocumentTransferObject;

            BelnoNixLogger.WriteInformationLog("Polling the client for Attachments for Subject Id: " + oDocument.SubjectID);
            // No attachments is not an error; the method returns without writing a file.
            if (transferObject.Attachments.Count == 0)
            {
                BelnoNixLogger.WriteInformationLog("Subejct Id " + oDocument.SubjectID + " has no attachments");

                return;
            }
            else
            {
                sHashValue = transferObject.Attributes[AFDocumentAttribute.Hash];
                // Only the first attachment is hashed and later written; any further attachments
                // are ignored.
                sCalculatedHashValue = EncryptionUtility.GetFileHashFromStreamObject(transferObject.Attachments[0].AttachmentByteStream);

                // Plain string equality is ordinal and case-sensitive, so both hashes must use the
                // same text format and letter case to match.
                if (sCalculatedHashValue == sHashValue)
                {
                    BelnoNixLogger.WriteInformationLog("Attachment Hash is Matched for Subject Id: " + oDocument.SubjectID);

                    BelnoNixLogger.WriteInformationLog("Hashvalue from AF Client : " + sHashValue);
                    BelnoNixLogger.WriteInformationLog("Hashvalue calculated at the client end : " + sCalculatedHashValue);

                    // For example, a subject "A/B" at tick 123 gives "nospool_A_B_123.pdf" in the
                    // temp folder.
                    sFilePath = Path.Combine(AFProperties.Instance.TempFolder, "nospool_" + toFileNamePart(transferObject.Attributes[AFDocumentAttribute.Subject]) + "_" +
                                             DateTime.Now.Ticks.ToString() + ".pdf");

                    BelnoNixLogger.WriteInformationLog("Creating No Spool File: " + sFilePath);
                    transferObject.Attachments[0].CreateFile(sFilePath);

                    // Only the bare file name is stored; readers must combine it with TempFolder
                    // themselves.
                    oDocument.NoSpoolFileName = Path.GetFileName(sFilePath);
                }
                else
                {
                    BelnoNixLogger.WriteInformationLog("Attachment Hash is not Matched for Subject Id: " + oDocument.SubjectID);
                    BelnoNixLogger.WriteInformationLog("Hashvalue from AF Client : " + sHashValue);
                    BelnoNixLogger.WriteInformationLog("Hashvalue calculated at the client end : " + sCalculatedHashValue);
                    throw new AttachmentHashMismatchException(oDocument.SubjectID);
                }
            }
        }

        /// <summary>
        /// Null or empty comes back unchanged, and concatenation then turns it into an empty part,
        /// giving "nospool__&lt;ticks&gt;.pdf". Otherwise each invalid file-name character becomes
        /// '_', so the length stays the same.
        /// </summary>
        private static string toFileNamePart(string sValue)
        {
            if (string.IsNullOrEmpty(sValue))
            {
                return sValue;
            }

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                sValue = sValue.Replace(c, '_');
            }

            return sValue;
        }
    }
}
