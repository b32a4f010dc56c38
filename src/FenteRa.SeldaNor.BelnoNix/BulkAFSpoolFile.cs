/*
 * Merges the PDFs of pending spool entries into one bulk PDF, may swap in a Ghostscript-optimized
 * copy, archives it and sends it to scan-doc through an instance opened by the facade.
 * CreateBulkSpoolFile drives the whole path. The spool manager supplies the spool IDs and file
 * names, and CreateMergedFile writes the merged PDF to the temp folder. The facade then optimizes,
 * scans and marks the file. A successful scan marks the IDs processed and records the file name. A
 * failed scan puts the IDs on hold and throws SpoolTransferFailureException, and a failed login
 * throws the same exception; an empty batch only logs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

using FenteRa.SeldaNor.Entity;
using FenteRa.SeldaNor.Proxy;
using FenteRa.SeldaNor.Base;

namespace FenteRa.SeldaNor.BelnoNix
{
    public class BulkAFSpoolFile
    {
        BelnoNixFacade oBelnoNixFacade;

        public BulkAFSpoolFile(BelnoNixFacade oBelnoNixFacade)
        {
            this.oBelnoNixFacade = oBelnoNixFacade;
        }

        public void CreateBulkSpoolFile()
        {
            List<int> lstSpoolIDs = null;
            List<string> lstFileNames = null;
            bool bInternetConnection = false;
            IntPtr hPtrAFInstance = IntPtr.Zero;

            AFSpoolManager oAFSpoolManager = new AFSpoolManager();
            BelnoNixLogger.WriteInformationLog("Creating Bulk Spool file");

            oAFSpoolManager.PrepareMergedFile(out lstSpoolIDs, out lstFileNames, out bInternetConnection);
            // An empty batch skips the login entirely, so no instance is opened or closed.
            if (lstSpoolIDs.Count > 0)
            {
                if (this.oBelnoNixFacade.OpenSeldaNorAndLogin(out hPtrAFInstance, out bInternetConnection) == true)
                {
                    try
                    {
                        // The base name has no extension, and CreateMergedFile appends ".pdf";
                        // with a tick count of 123 it becomes "Bulk_spool123" and the file
                        // "Bulk_spool123.pdf".
                        string sMergedUniqueFileName = "Bulk_spool" + DateTime.Now.Ticks.ToString();
                        this.CreateMergedFile(sMergedUniqueFileName, lstFileNames);
                        BelnoNixLogger.WriteInformationLog("Bulk PDF created");

                        // Gets the base name without extension; a null or empty result means no
                        // optimized file is used.
                        string sOptimizedFile = this.oBelnoNixFacade.StartGhostScript(sMergedUniqueFileName, suppressPDFBookMarks:true);
                        BelnoNixLogger.WriteInformationLog("Ghostscript process ended with return code: " + AFProperties.Instance.LastGhostScriptError);

                        if(string.IsNullOrEmpty(sOptimizedFile))
                        {
                            // Falls back to the unoptimized merge, rebuilding the exact name
                            // CreateMergedFile wrote, so both branches yield a name relative to
                            // TempFolder.
                            sOptimizedFile = sMergedUniqueFileName + ".pdf";
                        }
                        else
                        {
                            BelnoNixLogger.WriteInformationLog("Optimized file(99.9% text content) created...using: " + sOptimizedFile);
                        }

                        // File.Copy is called without overwrite, so an existing archive file of
                        // that name throws here, before the transfer object is prepared or any
                        // scan is attempted.
                        File.Copy(Path.Combine(AFProperties.Instance.TempFolder, sOptimizedFile), Path.Combine(AFProperties.Instance.ArchiveFolder, sOptimizedFile));
                        BelnoNixLogger.WriteInformationLog(string.Format("Bulk Merged File({0}) created....preparing scan-doc", sOptimizedFile));

                        // The chosen name, optimized or fallback, is the one passed on to the scan
                        // and the records below.
                        oAFSpoolManager.PrepareTransferObject(lstSpoolIDs, sOptimizedFile);

                        bool bRetVal = this.oBelnoNixFacade.ScanDocuments(hPtrAFInstance, sOptimizedFile);
                        if (bRetVal == true)
                        {
                            // Marking runs only after ScanDocuments returns true, so a failed scan
                            // never marks these IDs processed.
                            oAFSpoolManager.MarkBulkProcessed(lstSpoolIDs);
                            this.oBelnoNixFacade.MarkDocumentScanned(lstFileNames, sOptimizedFile);
                            BelnoNixLogger.WriteInformationLog("Merged file sent to scan-doc: " + lstSpoolIDs.Count + " files merged...and Marked processed");
                            oAFSpoolManager.UpdateMergedFileInfo(lstSpoolIDs, sOptimizedFile, "");
                        }
                        else
                        {
                            /***** Document transfer to AF has failed. Bulk SpoolFile is placed on hold.
                             *****/
                            oAFSpoolManager.MarkBulkOnHold(lstSpoolIDs);
                            BelnoNixLogger.WriteWarningLog("Some Error occured in Sending Merged file for Bulk spool to scan-doc...moving to next polling cycle");
                            // The IDs are put on hold before throwing, so the caller sees the
                            // failure while the batch is already parked.
                            throw new SpoolTransferFailureException();
                        }
                    }
                    finally
                    {
                        // Every path closes the logged-in instance, a thrown copy or merge too.
                        this.oBelnoNixFacade.CloseSeldaNor(hPtrAFInstance);
                    }
                }
                else
                {
                    /***** Lets log the error and start all over again after sometime *****/
                    BelnoNixLogger.WriteWarningLog("Bulk file merge failed since logging to AF Client failed.. Resending file all over again");
                    throw new SpoolTransferFailureException();
                }
            }
            else
            {
                BelnoNixLogger.WriteInformationLog("No Bulk files to Merge");
            }
        }

        /// <summary>
        /// Expects sFileName without extension; the using block disposes whatever Merge returns
        /// right after the log line is written.
        /// </summary>
        public void CreateMergedFile(string sFileName, List<string> fileToMerge)
        {
            string sTempFilePath = Path.Combine(AFProperties.Instance.TempFolder, sFileName + ".pdf");
            using (DefaultPDFMerger.PDFMerger.Merge(sTempFilePath, fileToMerge))
            {
                BelnoNixLogger.WriteInformationLog(string.Format("Created Merged PDF: '{0}'", sTempFilePath));
            }
        }
    }
}
