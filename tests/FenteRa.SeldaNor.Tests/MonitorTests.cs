/*
 * Tests run passes of the monitor's services in the test process and check what the evidence hub
 * recorded, what it stored, and what ended up in the spool, retry and fail folders and on the
 * dashboard. MonitorCollection disables parallel runs and shares one MonitorFixture. The fixture
 * points XDG_CONFIG_HOME and the roaming folder at a new temp folder, copies the shipped settings
 * and properties files, then starts and stops CoreMonitorService once so that it wires its
 * services and rewrites the credentials. Each test fetches a wired service from the singleton's
 * private fields through Wired and calls Run itself, so a pass happens on demand and not on a
 * timer. Spool writes a payload and its metadata XML as a sending program would, while Sent,
 * StoredFile and StatusOf read back the recorded request, the stored payload and the dashboard
 * status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using EvidenceHubStandIn;
using FenteRa.SeldaNor.BelnoNix;
using FenteRa.SeldaNor.BelnoNix.Service;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using Xunit;

namespace FenteRa.SeldaNor.Tests
{
    // The monitor moves the per-user data folder (XDG_CONFIG_HOME) of the whole process: no other test runs meanwhile.
    [CollectionDefinition("Monitor", DisableParallelization = true)]
    public class MonitorCollection : ICollectionFixture<MonitorFixture>
    {
    }

    /// <summary>
    /// CoreMonitorService.Instance.Start() in the test program (as the tray starts it) with plain credentials in
    /// seldanor.properties, a fresh per-user data folder and the evidence hub stand-in; then stopped, so that each
    /// test runs one pass of a service it wired, as its timer does.
    /// </summary>
    public class MonitorFixture : IDisposable
    {
        /// <summary>
        /// The value is null when the variable was unset, and setting null again in Dispose removes
        /// it.
        /// </summary>
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string oldRoaming = AFConfigPathManager.Instance.SeldaNorRoamingDataFolder;
        /// <summary>
        /// A unique folder per fixture, so no earlier user data is found.
        /// </summary>
        public readonly string Home = Path.Combine(Path.GetTempPath(), "MonitorTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The properties file sits in the base folder, and Start rewrites it in place (see the
        /// first test).
        /// </summary>
        public readonly string PropertiesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seldanor.properties");
        public readonly AFConfigSettings Config = new AFConfigSettings(null);

        public MonitorFixture()
        {
            EvidenceHub.Start();
            // a new user: no per-user data folder yet
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            AFConfigPathManager.Instance.SeldaNorRoamingDataFolder = Config.UserRoamingDataFolder;
            // install step: the shipped server settings in the data folder
            Directory.CreateDirectory(Config.DataRootFolder);
            // Both copies overwrite, so a rerun starts from the shipped files.
            File.Copy(ShippedFile("AFSettings.xml"), Path.Combine(Config.DataRootFolder, AFSettingsManager.PRIMARY_FILENAME), true);
            File.Copy(ShippedFile("seldanor.properties"), PropertiesFile, true);
            // Start wires the services and rewrites the credentials. Stopping at once keeps its
            // timers from running passes while the tests run them by hand.
            CoreMonitorService.Instance.Start();
            CoreMonitorService.Instance.Stop();
            // the folder a sending program creates on its first start
            Directory.CreateDirectory(Config.SpoolFolder);
        }

        /// <summary>
        /// The helper walks up from the base folder until it finds
        /// src/FenteRa.SeldaNor.DortaRen/name. If the file is never found, GetDirectoryName
        /// eventually returns null and Path.Combine throws.
        /// </summary>
        public static string ShippedFile(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "src", "FenteRa.SeldaNor.DortaRen", name)))
            {
                // The trailing separator is trimmed first, because the directory name of
                // "/x/bin/Debug/" is "/x/bin/Debug", not its parent. Trimmed, "/x/bin/Debug" steps
                // up to "/x/bin".
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return Path.Combine(dir, "src", "FenteRa.SeldaNor.DortaRen", name);
        }

        public void Dispose()
        {
            // The service is stopped again because a test may have started it through the start
            // file.
            CoreMonitorService.Instance.Stop();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            AFConfigPathManager.Instance.SeldaNorRoamingDataFolder = oldRoaming;
            Directory.Delete(Home, true);
        }
    }

    [Collection("Monitor")]
    public class MonitorTests
    {
        private readonly MonitorFixture fixture;
        private readonly AFConfigSettings config;

        /// <summary>
        /// xUnit passes the single fixture instance shared by the "Monitor" collection.
        /// </summary>
        public MonitorTests(MonitorFixture fixture)
        {
            this.fixture = fixture;
            config = fixture.Config;
        }

        // the service as CoreMonitorService.taskSetup wired it
        private static T Wired<T>(string field)
        {
            // This returns the very object the singleton holds, so a Run here acts on the service
            // its timer would drive. The cast throws if T doesn't match the field.
            return (T)typeof(CoreMonitorService).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CoreMonitorService.Instance);
        }

        // A document as the Controls' MainFormControl hands it over: payload "cocode_guid.ext" and metadata "cocode_guid.xml" in the spool folder.
        private AFDocumentMetaData Spool(ApplicationDomain domain, ApplicationSubDomain subDomain, string docType, Action<AFDocumentMetaData> set,
            string payloadExt = ".pdf", string payload = "%PDF-1.4 test")
        {
            // Each document gets a new guid, so file names and dashboard rows never clash between
            // tests.
            var metaData = new AFDocumentMetaData { Cocode = "1001", Guid = Guid.NewGuid().ToString(), AppDomain = domain, AppSubDomain = subDomain, ClaimNumber = "CLM-1001-T" };
            metaData.EvidenceItems.Add(new EvidenceItemVO { DocumentType = docType });
            set(metaData);
            string baseName = config.SpoolFolder + FileUtil.GetBaseFileName(metaData.Cocode, metaData.Guid);
            File.WriteAllText(baseName + payloadExt, payload);
            // Writing must succeed, or the services would find only a payload.
            Assert.True(AFDocumentMetaData.WriteDocumentMetaDataToXml(metaData, baseName + ".xml"));
            return metaData;
        }

        private DocumentStatus StatusOf(AFDocumentMetaData metaData)
        {
            // Single throws unless exactly one dashboard row carries this metadata guid.
            return ZalnoNorManager.ReadDocumentsFromXml(config.UserRoamingDataFolder).EventDetails.Single(o => o.MetadataGuid == metaData.Guid).Status;
        }

        // the element of the recorded transmit request of the document
        private static string Sent(string operation, AFDocumentMetaData metaData, string name)
        {
            // LocalName ignores XML namespaces. The request is found by a guid element equal to
            // the document's guid, and Single throws if the document was sent zero times or more
            // than once.
            return EvidenceHub.Recorded(operation).Where(o => o.Descendants().Any(e => e.Name.LocalName == "guid" && e.Value == metaData.Guid))
                .Single().Descendants().First(e => e.Name.LocalName == name).Value;
        }

        private static string StoredFile(string url)
        {
            // The part after "/webdav/" (eight characters) is unescaped and placed under the store
            // folder, so ".../webdav/a%20b.pdf" maps to StoreFolder/webdav/a b.pdf.
            return Path.Combine(EvidenceHub.StoreFolder, "webdav", Uri.UnescapeDataString(url.Substring(url.IndexOf("/webdav/") + 8)));
        }

        [Fact]
        public void StartEncryptsCredentialsInPlaceAndStillLoadsThem()
        {
            string[] lines = File.ReadAllLines(fixture.PropertiesFile);
            // After Start, only the S-prefixed keys remain and neither holds the plain value, yet
            // the wired service still holds the plain user id and password.
            Assert.Contains(lines, o => o.StartsWith("SUSERID=") && !o.Contains("afuser"));
            Assert.Contains(lines, o => o.StartsWith("SPASSWORD=") && !o.Contains("Secret#1"));
            Assert.DoesNotContain(lines, o => o.StartsWith("USERID=") || o.StartsWith("PASSWORD="));
            var evidenceSrv = Wired<EvidenceTransmitService>("evidenceSrv");
            Assert.Equal("afuser", evidenceSrv.UserId);
            // NetworkCredential turns the SecureString back into a string for the comparison.
            Assert.Equal("Secret#1", new NetworkCredential(string.Empty, evidenceSrv.Password).Password);
            Assert.True(File.Exists(Path.Combine(config.UserRoamingDataFolder, ZalnoNorManager.PRIMARY_FILENAME)));
        }

        [Fact]
        public void SubroOlfAndTrsDocumentsAreTransmitted()
        {
            var subro = Spool(ApplicationDomain.SUBROGATION, ApplicationSubDomain.LEGACY, "DL", o => o.CaseAssociations.Add(new CaseAssociationVO { Id = 5001, Associate = true }));
            var olf = Spool(ApplicationDomain.ARBITRATION, ApplicationSubDomain.LEGACY, "AE", o => { o.DocketNumber = "A-26000101"; o.PartyNumber = "1"; });
            var trs = Spool(ApplicationDomain.ARBITRATION, ApplicationSubDomain.TRS, "TE", o => { o.TrsCaseId = "TRS-500123"; o.PartyId = 71; o.CasePartyId = 7101; });

            // One pass sends all three documents, each to the operation of its domain.
            Wired<EvidenceTransmitService>("evidenceSrv").Run();

            // An empty spool folder means that both the payload and the metadata of each document
            // were removed after sending.
            Assert.Empty(Directory.GetFiles(config.SpoolFolder));
            // Metadata fields map to request elements: TrsCaseId to afCaseId, CasePartyId to
            // casePartyId, DocketNumber to docketNumber, and the case association's Id to
            // caseUniqueId.
            Assert.Equal("TRS-500123", Sent("trsTransmitEvidence", trs, "afCaseId"));
            Assert.Equal("7101", Sent("trsTransmitEvidence", trs, "casePartyId"));
            Assert.Equal("A-26000101", Sent("olfTransmitEvidence", olf, "docketNumber"));
            Assert.Equal("5001", Sent("subroTransmitEvidence", subro, "caseUniqueId"));
            Assert.Equal("%PDF-1.4 test", File.ReadAllText(StoredFile(Sent("subroTransmitEvidence", subro, "externalFilerPayloadLocation"))));
            Assert.All(new[] { subro, olf, trs }, o => Assert.Equal(DocumentStatus.Transmitted, StatusOf(o)));
        }

        [Fact]
        public void EachFileOfAMultiSelectJobIsSentWithItsOwnMetadata()
        {
            // as afprint writes them: cocode_guid_name.ext (the job's guid) with cocode_guid_name.xml beside it, each
            // metadata with a guid of its own; the user's own XML file is a payload, not metadata
            string guid = Guid.NewGuid().ToString();
            var metaGuids = new List<string>();
            foreach (string name in new[] { "a.pdf", "notes.xml" })
            {
                // Both payloads share the job's guid, and only their metadata files carry separate
                // guids.
                string spooled = FileUtil.CreateAFStdFileName("1001", guid, name);
                File.WriteAllText(config.SpoolFolder + spooled, name == "a.pdf" ? "%PDF-1.4 a" : "<notes/>");
                metaGuids.Add(Guid.NewGuid().ToString());
                var metaData = new AFDocumentMetaData { Cocode = "1001", Guid = metaGuids.Last(), AppDomain = ApplicationDomain.ARBITRATION, AppSubDomain = ApplicationSubDomain.LEGACY,
                    DocketNumber = "A-26000101", PartyNumber = "1", OriginalFilename = spooled };
                metaData.EvidenceItems.Add(new EvidenceItemVO { DocumentType = "AE" });
                // Each metadata file is named after its payload without the extension, plus
                // "_meta.xml".
                Assert.True(AFDocumentMetaData.WriteDocumentMetaDataToXml(metaData, config.SpoolFolder + Path.GetFileNameWithoutExtension(spooled) + "_meta.xml"));
            }

            Wired<EvidenceTransmitService>("evidenceSrv").Run();

            Assert.Empty(Directory.GetFiles(config.SpoolFolder));
            var locations = EvidenceHub.Recorded("olfTransmitEvidence").Where(o => o.Descendants().Any(e => e.Name.LocalName == "guid" && metaGuids.Contains(e.Value)))
                .Select(o => o.Descendants().First(e => e.Name.LocalName == "externalFilerPayloadLocation").Value).OrderBy(o => o).ToList();
            Assert.Equal(2, locations.Count);
            Assert.Equal("%PDF-1.4 a", File.ReadAllText(StoredFile(locations[0])));
            // notes.xml arrives as a stored payload with its content intact, so it was not read as
            // metadata.
            Assert.Equal("<notes/>", File.ReadAllText(StoredFile(locations[1])));
            // a dashboard row each
            Assert.Equal(2, ZalnoNorManager.ReadDocumentsFromXml(config.UserRoamingDataFolder).EventDetails.Count(o => metaGuids.Contains(o.MetadataGuid)));
        }

        [Fact]
        public void PostScriptPayloadIsSentAsPdf()
        {
            // The payload is PostScript with a .ps extension, and the service converts it before
            // the upload.
            var metaData = Spool(ApplicationDomain.SUBROGATION, ApplicationSubDomain.LEGACY, "DL", o => { }, ".ps",
                "%!PS\n/Helvetica findfont 12 scalefont setfont 72 720 moveto (Evidence) show showpage\n");

            Wired<EvidenceTransmitService>("evidenceSrv").Run();

            string location = Sent("subroTransmitEvidence", metaData, "externalFilerPayloadLocation");
            Assert.EndsWith(".pdf", location);
            Assert.StartsWith("%PDF", File.ReadAllText(StoredFile(location)));
            Assert.Empty(Directory.GetFiles(config.SpoolFolder));
        }

        [Fact]
        public void FailedTransmitGoesToRetryThenToFailFolder()
        {
            // The transmit of this document fails, as the asserts below show.
            var metaData = Spool(ApplicationDomain.ARBITRATION, ApplicationSubDomain.TRS, "TE", o => o.TrsCaseId = "TRS-000000");
            string name = FileUtil.GetBaseFileName("1001", metaData.Guid);
            var retrySrv = Wired<EvidenceTransmitService>("retryEvidenceSrv");

            // The first failure moves the files to the retry folder and marks the dashboard row
            // Retrying.
            Wired<EvidenceTransmitService>("evidenceSrv").Run();
            Assert.True(File.Exists(config.RetryFolder + name + ".pdf"));
            Assert.Equal(DocumentStatus.Retrying, StatusOf(metaData));
            // The loop runs MaxRetryAttemptsPerFile - 1 passes, and the pass after it is the last
            // attempt. With a maximum of 3, passes 1 and 2 keep the file in retry, and the third
            // moves it to the fail folder.
            for (int i = 1; i < retrySrv.MaxRetryAttemptsPerFile; i++)
            {
                retrySrv.Run();
                Assert.True(retrySrv.RetryInProgress);
                Assert.True(CoreMonitorService.Instance.PendingTransmitCheck());
            }
            retrySrv.Run();

            Assert.False(retrySrv.RetryInProgress);
            Assert.Empty(Directory.GetFiles(config.RetryFolder));
            Assert.True(File.Exists(config.FailFolder + name + ".xml") && File.Exists(config.FailFolder + name + ".pdf"));
            Assert.Equal(DocumentStatus.Error, StatusOf(metaData));

            // a file older than the total retry time goes at its next failure
            File.Move(config.FailFolder + name + ".pdf", config.RetryFolder + name + ".pdf");
            File.Move(config.FailFolder + name + ".xml", config.RetryFolder + name + ".xml");
            // The metadata's write time is set one second beyond MaxRetryFileAge, which is in
            // milliseconds, so a single failing pass sends the file straight to the fail folder.
            File.SetLastWriteTime(config.RetryFolder + name + ".xml", DateTime.Now.AddMilliseconds(-retrySrv.MaxRetryFileAge - 1000));
            retrySrv.Run();
            Assert.True(File.Exists(config.FailFolder + name + ".xml"));
            // The fail folder is removed so that its files don't reach later tests.
            Directory.Delete(config.FailFolder, true);
        }

        [Fact]
        public void SettingsAreDownloadedAndRewrittenOnlyOnChange()
        {
            string settingsFile = Path.Combine(config.DataRootFolder, AFSettingsManager.PRIMARY_FILENAME);
            // The shipped copy is restored first, so the first pass has a real change to write.
            File.Copy(MonitorFixture.ShippedFile("AFSettings.xml"), settingsFile, true);
            var downloadSrv = Wired<DownloadSettingsService>("downloadSrv");

            downloadSrv.Run();
            Assert.Equal("Police Report", AFSettingsManager.ReadAFSettingsFromXml(config.DataRootFolder).CreateDocType("PR").DocumentDescription);
            // The write time is set one hour back; an unchanged second download must leave it as
            // it is.
            DateTime written = DateTime.Now.AddHours(-1);
            File.SetLastWriteTime(settingsFile, written);
            downloadSrv.Run();

            Assert.Equal(written, File.GetLastWriteTime(settingsFile));
        }

        [Fact]
        public void LogFilesAreUploadedAndRemoved()
        {
            File.WriteAllText(config.SpoolFolder + "monitor.log", "log line");
            // no settings to read the WebDAV address from: nothing is sent, and the file stays for the next pass
            new LogFileTransmitService { Cocode = "1001", WatchFolder = config.SpoolFolder, AFSettingsFolder = fixture.Home }.Run();
            Assert.True(File.Exists(config.SpoolFolder + "monitor.log"));

            Wired<LogFileTransmitService>("logFileSrv").Run();

            Assert.Empty(Directory.GetFiles(config.SpoolFolder));
            // The upload goes under logs/cocode/ followed by today's date as yyyyMMdd, with a name
            // matching monitor.*.log.
            string uploaded = Path.Combine(EvidenceHub.StoreFolder, "webdav", "logs", "1001", DateTime.Now.ToString("yyyyMMdd"));
            Assert.Contains(Directory.GetFiles(uploaded, "monitor.*.log"), o => File.ReadAllText(o) == "log line");
        }

        [Fact]
        public void PurgeKeepsTheNewestDashboardMaxRecords()
        {
            const int maxRecords = 100; // DashboardMaxRecords (Mono reads applicationSettings from the exe config only)
            var purgeSrv = Wired<DashboardPurgeService>("dashboardPurgeSrv");
            // The loop creates 101 records: P0 dated a day ago and P1 to P100 dated 1 to 100 days
            // ahead. The purge keeps the newest 100 and drops only P0.
            for (int i = 0; i <= maxRecords; i++)
            {
                purgeSrv.DashboardManager["P" + i] = new TransmitEventDetail { CaseReference = "P" + i, SubmittedOn = DateTime.Now.AddDays(i == 0 ? -1 : i) };
            }

            purgeSrv.Run();

            var kept = ZalnoNorManager.ReadDocumentsFromXml(config.UserRoamingDataFolder).EventDetails.Select(o => o.CaseReference).ToList();
            Assert.Equal(Enumerable.Range(1, maxRecords).Select(i => "P" + i).OrderBy(o => o), kept.OrderBy(o => o));
        }

        [Fact]
        public void StartServiceFileStartsTheStoppedService()
        {
            string startFile = Path.Combine(AFConfigPathManager.Instance.SeldaNorRoamingDataFolder, "start-service.txt");
            File.WriteAllText(startFile, string.Empty);
            // The loop waits at most 100 × 100 ms, ten seconds, for the service to consume the
            // file.
            for (int i = 0; i < 100 && File.Exists(startFile); i++)
            {
                Thread.Sleep(100);
            }
            // The status is read before Stop, so the service is stopped again for the tests that
            // follow.
            Status status = CoreMonitorService.Instance.ServiceStatus;
            CoreMonitorService.Instance.Stop();

            Assert.False(File.Exists(startFile));
            Assert.Equal(Status.Running, status);
        }
    }
}
