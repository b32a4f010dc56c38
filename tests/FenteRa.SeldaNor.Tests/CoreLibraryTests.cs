/*
 * Checks the core library's file handling without any UI. Tests that need files write them into a
 * temporary folder that the constructor creates and Dispose removes. Properties are loaded through
 * AFConfigSettings from text that LoadProperties writes. The settings tests copy or edit the
 * AFSettings.xml found by walking up from the test binaries. The metadata and dashboard tests
 * write an object, read it back and compare fields; the last test checks the spool file name
 * helpers directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.Exception;
using Xunit;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// The DortaRen core library's jobs: seldanor.properties, AFSettings.xml, the metadata and dashboard
    /// files, and the spool file names.
    /// </summary>
    public class CoreLibraryTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the GUID suffix gives every test its own
        /// folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CoreLibraryTests_" + Guid.NewGuid().ToString("N"));

        public CoreLibraryTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Writes the text as seldanor.properties and loads it; loaded carries LoadProperties'
        /// result, and the settings object is returned even after a failed load so values and
        /// errors can be inspected.
        /// </summary>
        private AFConfigSettings LoadProperties(string text, out bool loaded)
        {
            string path = Path.Combine(folder, "seldanor.properties");
            File.WriteAllText(path, text);
            var settings = new AFConfigSettings(path);
            loaded = settings.LoadProperties();
            return settings;
        }

        // The shipped AFSettings.xml, as the README install step puts it into DataRootFolder.
        private static string ShippedSettingsFile()
        {
            // Starts at the test output folder and climbs one level per pass until the source
            // tree's AFSettings.xml is found.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "src", "FenteRa.SeldaNor.DortaRen", "AFSettings.xml")))
            {
                // TrimEnd drops a trailing separator so GetDirectoryName moves up a level instead
                // of only stripping the separator; at the root it returns null and the next
                // Path.Combine throws.
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return Path.Combine(dir, "src", "FenteRa.SeldaNor.DortaRen", "AFSettings.xml");
        }

        [Fact]
        public void PropertiesLoadPlainAndEncryptedCredentials()
        {
            // as BelnoNix's ConfigChangedService leaves the file: encrypted credential, old line commented out
            bool loaded;
            // The spaces in " COCODE = 1001 " check that keys and values are trimmed.
            var settings = LoadProperties("# settings\n COCODE = 1001 \nUSERID=afuser\n# REMOVED*** SPASSWORD=old\nSPASSWORD="
                + SecurityUtil.Encrypt256("Secret#1") + "\nPROXYMODE=manual\nPROXYHOST=proxy.local\nPROXYPORT=3128\n", out loaded);

            // The collected error messages are the failure text, so a failed load shows why.
            Assert.True(loaded, settings.GetAllErrorMessages());
            Assert.Equal("1001", settings.Cocode);
            Assert.Equal("afuser", settings.UserId);
            // Password is a SecureString; NetworkCredential turns it back into plain text for the
            // comparison.
            Assert.Equal("Secret#1", new NetworkCredential(string.Empty, settings.Password).Password);
            // The lower-case "manual" value still parses to ProxyModeType.MANUAL.
            Assert.Equal(ProxyModeType.MANUAL, settings.ProxyServerMode);
            Assert.Equal(3128, settings.ProxyPort);
            string missing;
            Assert.True(settings.ValidateSystemProps(out missing));
            Assert.True(HttpProxyUtil.Init(settings));
            // the programs join the folders with '+'
            Assert.Equal(Path.Combine(settings.UserRoamingDataFolder, AFConfigSettings.SPOOLFOLDERNAME) + Path.DirectorySeparatorChar, settings.SpoolFolder);
        }

        [Fact]
        public void MissingRequiredPropertyIsReported()
        {
            bool loaded;
            // With no USERID line the load still succeeds; the gap is caught only by
            // ValidateSystemProps, which reports the missing key by its constant name.
            var settings = LoadProperties("COCODE=1001\nPASSWORD=x\n", out loaded);

            string missing;
            Assert.True(loaded);
            Assert.False(settings.ValidateSystemProps(out missing));
            Assert.Equal(AFConfigSettings.USERACCOUNT, missing);
        }

        [Fact]
        public void UndecryptableCredentialFailsTheLoad()
        {
            bool loaded;
            // SUSERID expects an encrypted value; plain text cannot be decrypted, which fails the
            // whole load and leaves UserId empty instead of holding the raw text.
            var settings = LoadProperties("COCODE=1001\nSUSERID=not-encrypted\n", out loaded);

            Assert.False(loaded);
            Assert.Contains("SUSERID", settings.GetAllErrorMessages());
            Assert.Equal(string.Empty, settings.UserId);
        }

        [Fact]
        public void MissingPropertiesFileFailsTheLoad()
        {
            // The file is never written, so the error message has to name it.
            var settings = new AFConfigSettings(Path.Combine(folder, "seldanor.properties"));

            Assert.False(settings.LoadProperties());
            Assert.Contains("seldanor.properties", settings.GetAllErrorMessages());
        }

        [Fact]
        public void AFSettingsReadWriteRoundTripWithDocumentTypeQuery()
        {
            // PRIMARY_FILENAME is the name ReadAFSettingsFromXml looks for in the folder it is
            // given.
            File.Copy(ShippedSettingsFile(), Path.Combine(folder, AFSettingsManager.PRIMARY_FILENAME));
            var settings = AFSettingsManager.ReadAFSettingsFromXml(folder);
            string copyFolder = Path.Combine(folder, "copy");
            Directory.CreateDirectory(copyFolder);

            // Writing to a second folder and reading that copy back shows that every value
            // asserted below survives a write, not just the parse of the shipped file.
            Assert.True(AFSettingsManager.WriteAFSettingsToXml(settings, copyFolder));
            var copy = AFSettingsManager.ReadAFSettingsFromXml(copyFolder);

            Assert.Equal(new[] { "Demand Letter", "Other" },
                copy.GetDocumentTypesByDomain(ApplicationDomain.SUBROGATION, ApplicationSubDomain.LEGACY).Select(o => o.DocumentDescription));
            // Single also asserts that the ATTACHMENT subdomain of SUBROGATION has exactly one
            // document type.
            Assert.Equal("PH", copy.GetDocumentTypesByDomain(ApplicationDomain.SUBROGATION, ApplicationSubDomain.ATTACHMENT).Single().DocumentType);
            Assert.Equal("TRS Estimate", copy.GetDocumentTypeByCode("TE").DocumentDescription);
            Assert.Equal(10485760, copy.GetMaxSizeByExt(".png"));
            Assert.Equal(settings.WebDAVUrl, copy.WebDAVUrl);
        }

        [Fact]
        public void AFSettingsWithoutDomainIsRejected()
        {
            // Replace removes every such domain element, leaving document types without a domain;
            // the read must then throw instead of returning partial settings.
            string text = File.ReadAllText(ShippedSettingsFile()).Replace("<domain>ARBITRATION</domain>", string.Empty);
            File.WriteAllText(Path.Combine(folder, AFSettingsManager.PRIMARY_FILENAME), text);

            var ex = Assert.Throws<DocumentTypeValidationException>(() => AFSettingsManager.ReadAFSettingsFromXml(folder));
            Assert.Contains("Domain", ex.Message);
        }

        [Fact]
        public void DocumentMetaDataRoundTrip()
        {
            var metaData = new AFDocumentMetaData
            {
                Cocode = "1001",
                Guid = Guid.NewGuid().ToString(),
                AppDomain = ApplicationDomain.ARBITRATION,
                AppSubDomain = ApplicationSubDomain.LEGACY,
                ApplicationType = ApplicationType.GARVERIA,
                DocketNumber = "A-123456",
                OriginalFilename = "scan.pdf"
            };
            var declared = new DeclaredEvidenceItem { DeclaredEvidenceId = 77, DocumentReceived = DocumentReceivedType.InProgress };
            declared.EvidenceType.DocumentType = "AE";
            metaData.SetEvidenceItems(new List<DeclaredEvidenceItem> { declared });
            metaData.SetCaseAssociations(new List<SubroCase> { new SubroCase { UniqueCaseId = 5001, Selected = true } });
            // The file is named like the spool files, e.g. "1001_" + guid + ".xml".
            string path = Path.Combine(folder, FileUtil.GetBaseFileName(metaData.Cocode, metaData.Guid) + ".xml");

            Assert.True(AFDocumentMetaData.WriteDocumentMetaDataToXml(metaData, path));
            var read = AFDocumentMetaData.ReadDocumentMetaDataFromXml(path);

            Assert.Equal(ApplicationDomain.ARBITRATION, read.AppDomain);
            Assert.Equal(ApplicationType.GARVERIA, read.ApplicationType);
            Assert.Equal(metaData.Guid, read.Guid);
            Assert.Equal("A-123456", read.DocketNumber);
            var item = read.EvidenceItems.Single();
            // The evidence item is stored as strings: id 77 becomes "77", the type code is copied
            // and the InProgress state is kept by name as the upload status.
            Assert.Equal(new[] { "77", "AE", "InProgress" }, new[] { item.EvidenceItemId, item.DocumentType, item.UploadStatus });
            Assert.Equal(new List<long> { 5001 }, read.GetCaseAssociationIds());
        }

        [Fact]
        public void DashboardRoundTrip()
        {
            var dashboard = new ZalnoNorManager();
            var detail = new TransmitEventDetail { MetadataGuid = "g1", CaseReference = "SUB-1001-77", Status = DocumentStatus.Retrying, FileName = "a.pdf" };
            detail.EvidenceTypes.Add("DL");
            // The key is CaseReference + MetadataGuid, so "SUB-1001-77" + "g1" gives
            // "SUB-1001-77g1", the key read back below.
            dashboard[detail.CaseReference + detail.MetadataGuid] = new TransmitEventDetail { MetadataGuid = "g1", CaseReference = "SUB-1001-77" };
            // a new instance for the same key replaces the old row
            dashboard[detail.CaseReference + detail.MetadataGuid] = detail;

            Assert.True(ZalnoNorManager.WriteDocumentsToXml(dashboard, folder));
            var read = ZalnoNorManager.ReadDocumentsFromXml(folder);

            var readDetail = read["SUB-1001-77g1"];
            // Only one row remains, which shows the second assignment replaced the first instead
            // of adding to it.
            Assert.Single(read.EventDetails);
            Assert.Equal(DocumentStatus.Retrying, readDetail.Status);
            Assert.Equal("Retrying (will resend)", readDetail.StatusFormatted.Trim());
            Assert.Equal("DL", readDetail.EvidenceTypesFormatted);
            // A folder without a dashboard file makes the read throw instead of returning an empty
            // manager.
            Assert.Throws<FileNotFoundException>(() => ZalnoNorManager.ReadDocumentsFromXml(Path.Combine(folder, "none")));
        }

        [Fact]
        public void StandardFileNames()
        {
            string baseName = FileUtil.GetBaseFileName("1001", "guid");
            string stdName = FileUtil.CreateAFStdFileName("1001", "guid", "my_file.pdf");

            // The base name joins cocode and guid with an underscore.
            Assert.Equal("1001_guid", baseName);
            // StripAFStdFileName recovers the original name even when it has its own underscore,
            // as my_file.pdf does, and leaves a name with none unchanged.
            Assert.Equal("my_file.pdf", FileUtil.StripAFStdFileName(stdName));
            Assert.Equal("nounderscore.pdf", FileUtil.StripAFStdFileName("nounderscore.pdf"));
            // A whitespace-only cocode is rejected.
            Assert.Throws<ArgumentException>(() => FileUtil.GetBaseFileName(" ", "guid"));
        }
    }
}
