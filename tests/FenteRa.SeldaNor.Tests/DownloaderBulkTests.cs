/*
 * Runs Downloader and BulkAFSpoolFile against a BelnoNixFacade, with the client home and the
 * roaming data folder redirected into a fresh temporary folder. Both settings are process-wide, so
 * the constructor saves their old values and Dispose restores them. Tests set up their inputs as
 * files: a one-line accounts file for the login, returned documents with a properties file
 * carrying their hash, or PDFs in the spool folder. Results are checked through the files left in
 * the temp, archive and scan-doc folders and through the BelnoNix.xml store that ReadStore
 * deserializes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml.Serialization;
using FenteRa.SeldaNor.Base;
using FenteRa.SeldaNor.BelnoNix;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.Entity;
using FenteRa.SeldaNor.Proxy;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// BelnoNix's Downloader and BulkAFSpoolFile with the real facade over the AF Client stand-in
    /// (home folder $AFCLIENT_HOME), the XML store in a temporary data folder and Debian's gs.
    /// </summary>
    public class DownloaderBulkTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DownloaderBulkTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so Dispose can put back the singleton's folder and the environment variable, both
        /// shared by the whole process.
        /// </summary>
        private readonly string oldRoaming = AFConfigPathManager.Instance.SeldaNorRoamingDataFolder;
        private readonly string oldClientHome = Environment.GetEnvironmentVariable("AFCLIENT_HOME");
        private readonly string clientHome;
        /// <summary>
        /// Field initializers run before the constructor body, so the facade is built before
        /// AFCLIENT_HOME points at clientHome.
        /// </summary>
        private readonly BelnoNixFacade facade = new BelnoNixFacade("afuser", new NetworkCredential("", "Secret#1").SecurePassword);

        public DownloaderBulkTests()
        {
            clientHome = Path.Combine(folder, "afclient");
            Directory.CreateDirectory(Path.Combine(folder, "data", AFConfigSettings.SPOOLFOLDERNAME));
            Directory.CreateDirectory(clientHome);
            AFConfigPathManager.Instance.SeldaNorRoamingDataFolder = Path.Combine(folder, "data");
            Environment.SetEnvironmentVariable("AFCLIENT_HOME", clientHome);
            // The user:password line matches the facade's credentials, so Login succeeds unless a
            // test swaps the line.
            SetClientAccount("afuser:Secret#1");
        }

        public void Dispose()
        {
            AFConfigPathManager.Instance.SeldaNorRoamingDataFolder = oldRoaming;
            Environment.SetEnvironmentVariable("AFCLIENT_HOME", oldClientHome);
            Directory.Delete(folder, true);
        }

        private void SetClientAccount(string line)
        {
            // Overwrites the file, so each call leaves exactly one account line.
            File.WriteAllText(Path.Combine(clientHome, "users"), line + "\n");
        }

        private static void WritePdf(string path, int pages)
        {
            // Writes blank pages only; the merge test counts them, 1 + 2 = 3 pages.
            using (PdfDocument document = new PdfDocument())
            {
                for (int i = 0; i < pages; i++)
                {
                    document.AddPage();
                }
                document.Save(path);
            }
        }

        // A document the AF Client returned, with the hash it was delivered with.
        private string AddReturnedDocument(string subjectId, string subject)
        {
            // Each returned document gets its own folder under returned, named by subject id,
            // holding the attachment and document.properties.
            string docFolder = Directory.CreateDirectory(Path.Combine(clientHome, "returned", subjectId)).FullName;
            string attachment = Path.Combine(docFolder, "letter.pdf");
            WritePdf(attachment, 1);
            string hash;
            using (SHA256 sha = SHA256.Create())
            {
                // Lower-case hex of the SHA-256 of the attachment's bytes, two digits per byte,
                // giving 64 characters; GetDocuments compares the delivered file against it.
                hash = string.Concat(sha.ComputeHash(File.ReadAllBytes(attachment)).Select(b => b.ToString("x2")));
            }
            File.WriteAllText(Path.Combine(docFolder, "document.properties"),
                "Subject=" + subject + "\nReceivedDateTime=2026-12-13T10:00:00\nHash=" + hash + "\n");
            return attachment;
        }

        private BelnoNixStore ReadStore()
        {
            // BelnoNix.xml in the redirected data folder holds the document and spool rows that
            // the code under test writes.
            using (var reader = File.OpenText(Path.Combine(folder, "data", "BelnoNix.xml")))
            {
                return (BelnoNixStore)new XmlSerializer(typeof(BelnoNixStore)).Deserialize(reader);
            }
        }

        private IntPtr Login()
        {
            IntPtr instance;
            bool online;
            // The instance handle is what GetDocuments takes; the online flag is not checked.
            Assert.True(facade.OpenSeldaNorAndLogin(out instance, out online));
            return instance;
        }

        [Fact]
        public void GetDocumentsWritesCheckedNoSpoolFileAndMarksItsRowComplete()
        {
            string attachment = AddReturnedDocument("S-1", "Claim 42/A");
            IntPtr instance = Login();

            new Downloader(facade).GetDocuments(instance);

            // The subject "Claim 42/A" shows up as "Claim 42_A" in the file name, and the trailing
            // * allows for whatever suffix follows it.
            string[] written = Directory.GetFiles(AFProperties.Instance.TempFolder, "nospool_Claim 42_A_*.pdf");
            Assert.Single(written);
            Assert.Equal(File.ReadAllBytes(attachment), File.ReadAllBytes(written[0]));
            AFDocument row = Assert.Single(ReadStore().Documents);
            Assert.Equal("S-1", row.SubjectID);
            Assert.Equal(new DateTime(2026, 12, 13, 10, 0, 0), row.ReceivedDate);
            Assert.Equal(Path.GetFileName(written[0]), row.NoSpoolFileName);
            Assert.True(row.DownloadComplete);

            // the downloaded document is not returned again: nothing more to do
            new Downloader(facade).GetDocuments(instance);
            Assert.Single(Directory.GetFiles(AFProperties.Instance.TempFolder));
            Assert.Single(ReadStore().Documents);
        }

        [Fact]
        public void GetDocumentsRejectsAttachmentAlteredAfterDelivery()
        {
            string attachment = AddReturnedDocument("S-2", "Claim 7");
            // Appending bytes after the hash was recorded makes the attachment no longer match it.
            File.AppendAllText(attachment, "%altered");
            IntPtr instance = Login();

            Assert.Throws<AttachmentHashMismatchException>(() => new Downloader(facade).GetDocuments(instance));

            // Nothing reaches the temp folder, yet a row for the document is stored with
            // DownloadComplete false.
            Assert.Empty(Directory.GetFiles(AFProperties.Instance.TempFolder));
            Assert.False(Assert.Single(ReadStore().Documents).DownloadComplete);
        }

        // the AF Client instances opened and not closed
        private static int OpenClientInstances()
        {
            // Reads AFClientApi's private static instances dictionary by reflection; an equal
            // count before and after a call shows that every instance the call opened was closed.
            return ((System.Collections.IDictionary)typeof(AFClient.AFClientApi).GetField("instances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count;
        }

        [Fact]
        public void CreateBulkSpoolFileMergesOptimizesArchivesAndSendsSpooledPdfs()
        {
            string spool = Path.Combine(folder, "data", AFConfigSettings.SPOOLFOLDERNAME);
            WritePdf(Path.Combine(spool, "1001_a.pdf"), 1);
            WritePdf(Path.Combine(spool, "1001_b.pdf"), 2);
            int open = OpenClientInstances();

            new BulkAFSpoolFile(facade).CreateBulkSpoolFile();

            Assert.Equal(open, OpenClientInstances());

            Assert.Equal(0, AFProperties.Instance.LastGhostScriptError);
            string archived = Assert.Single(Directory.GetFiles(AFProperties.Instance.ArchiveFolder));
            // The merged file lands in the archive under a name like Bulk_spool<digits>_opt.pdf,
            // and the same bytes are found in the client's scan-doc folder.
            Assert.Matches("^Bulk_spool[0-9]+_opt\\.pdf$", Path.GetFileName(archived));
            using (PdfDocument merged = PdfReader.Open(archived, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(3, merged.PageCount);
            }
            Assert.Equal(File.ReadAllBytes(archived), File.ReadAllBytes(Path.Combine(clientHome, "scan-doc", Path.GetFileName(archived))));
            List<AFSpoolRecord> rows = ReadStore().SpoolRecords;
            Assert.Equal(2, rows.Count);
            // Each of the two spool files gets its own row, marked processed and scanned, not on
            // hold, and pointing at the merged file.
            Assert.All(rows, r => Assert.True(r.Processed && r.Scanned && !r.OnHold && r.MergedFileName == Path.GetFileName(archived)));

            // processed rows are not merged again
            new BulkAFSpoolFile(facade).CreateBulkSpoolFile();
            Assert.Single(Directory.GetFiles(AFProperties.Instance.ArchiveFolder));
        }

        [Fact]
        public void CreateBulkSpoolFileKeepsRowsOnRefusedLoginAndHoldsThemOnFailedScanDoc()
        {
            WritePdf(Path.Combine(folder, "data", AFConfigSettings.SPOOLFOLDERNAME, "1001_a.pdf"), 1);
            // A wrong password refuses the login; the row is still written but left neither on
            // hold nor processed.
            SetClientAccount("afuser:other");

            Assert.Throws<SpoolTransferFailureException>(() => new BulkAFSpoolFile(facade).CreateBulkSpoolFile());
            AFSpoolRecord row = Assert.Single(ReadStore().SpoolRecords);
            Assert.False(row.OnHold || row.Processed);

            // scan-doc cannot take the file: its inbox is not a folder
            SetClientAccount("afuser:Secret#1");
            File.WriteAllText(Path.Combine(clientHome, "scan-doc"), "");
            Assert.Throws<SpoolTransferFailureException>(() => new BulkAFSpoolFile(facade).CreateBulkSpoolFile());
            row = Assert.Single(ReadStore().SpoolRecords);
            // Here the login succeeds but the transfer fails, so the row is put on hold and stays
            // unprocessed while the merged file already sits in the archive folder.
            Assert.True(row.OnHold);
            Assert.False(row.Processed);
            Assert.Single(Directory.GetFiles(AFProperties.Instance.ArchiveFolder));
        }
    }
}
