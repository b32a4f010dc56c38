/*
 * Each Run pass reads the AF settings once, then handles every metadata XML in the watch folder
 * inside its own OpenKit root action. transmitDocument pairs a metadata file with its payload and
 * writes the dashboard twice: Transmitting first, then whatever sendDocument returns. sendDocument
 * converts PostScript to PDF, uploads over WebDAV and calls the web service chosen by domain; on
 * success it deletes the files. Every failure path goes through handleFailure, which moves the
 * files or leaves them in place and returns Retrying or Error. The attempts dictionary lives as
 * long as the instance, so retry counts carry across passes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Web;
using Dynatrace.OpenKit.API;
using FenteRa.SeldaNor.BelnoNix.Exception;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.OpenKit;
using FenteRa.SeldaNor.DortaRen.WebServiceWrapper;

namespace FenteRa.SeldaNor.BelnoNix.Service
{
    /// <summary>
    /// Sends each document of the watch folder (metadata file "cocode_guid.xml" and its payload files
    /// "cocode_guid*"): PostScript is converted to PDF, the payload goes up by WebDAV, then the evidence
    /// is transmitted by the metadata's domain and the result recorded in the dashboard.
    /// </summary>
    public class EvidenceTransmitService : TransmitService
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(EvidenceTransmitService));

        private const string ACTION_TRANSMIT_EVIDENCE = "Transmit evidence";

        // failed attempts per metadata file name, for the retry service
        private readonly Dictionary<string, int> attempts = new Dictionary<string, int>();

        /// <summary>
        /// updateDashboard locks on this object, so it must be set before Run meets any metadata
        /// file.
        /// </summary>
        public ZalnoNorManager DashboardManager { get; set; }

        /// <summary>
        /// UserId and Password are handed unchanged to whichever domain transmit service
        /// createTransmitService builds.
        /// </summary>
        public string UserId { get; set; }

        public SecureString Password { get; set; }

        /// <summary>
        /// One pass over the watch folder; files that fail stay for the retry service (RetryFolder), or
        /// with RetryTransmitOnError stay in place until the retry limits move them to FailFolder.
        /// </summary>
        public override void Run()
        {
            log.Trace("EvidenceTransmitService running on " + WatchFolder);
            // The fail folder is needed in every mode. The retry folder is needed only for the
            // main service, because only there does handleFailure move non-fatal failures into it.
            if (WatchFolder == null || FailFolder == null || (!RetryTransmitOnError && RetryFolder == null))
            {
                throw new ServiceConfigurationException("Watch, retry and fail folders must be set");
            }
            RetryInProgress = false;
            if (!Directory.Exists(WatchFolder))
            {
                return;
            }
            // a spooled file of the user's ("cocode_guid_name.xml") may be XML too: metadata files hold an AFDocument
            List<string> metaFiles = FileUtil.GetFilesByWildcard(WatchFolder, "*.xml").Where(isMetaDataFile).ToList();
            if (metaFiles.Count == 0)
            {
                return;
            }

            AFSettingsManager afSettings;
            try
            {
                // The settings are read only when there is work, and a failure here aborts the
                // whole pass instead of failing each document.
                afSettings = AFSettingsManager.ReadAFSettingsFromXml(AFSettingsFolder);
            }
            catch (System.Exception ex)
            {
                throw new ServiceConfigurationException("AF settings (WebDAV location) could not be read from " + AFSettingsFolder, ex);
            }

            // One OpenKit instance and session serve the pass. Each file's root action carries
            // cocode, user and file name, and the web request traced in sendDocument nests under
            // it. The session is ended before the kit is shut down.
            using (IOpenKit openKit = new AfOpenKitBuilder().Build())
            {
                using (ISession session = openKit.CreateSession())
                {
                    foreach (string metaFile in metaFiles)
                    {
                        using (IRootAction rootAction = session.EnterAction(ACTION_TRANSMIT_EVIDENCE))
                        {
                            rootAction.ReportValue(AfOpenKitConstants.COCODE, AfOpenKitData.Instance.Cocode);
                            rootAction.ReportValue(AfOpenKitConstants.USERNAME, AfOpenKitData.Instance.UserName);
                            rootAction.ReportValue(AfOpenKitConstants.FILENAME, Path.GetFileName(metaFile));
                            transmitDocument(metaFile, afSettings.WebDAVUrl, rootAction);
                            rootAction.LeaveAction();
                        }
                    }
                    session.End();
                }
                openKit.Shutdown();
            }
            // Counts every remaining *.xml, not only files that isMetaDataFile accepts.
            RetryInProgress = FileUtil.GetFilesByWildcard(WatchFolder, "*.xml").Count > 0;
        }

        private void transmitDocument(string metaFile, string webDavUrl, IRootAction rootAction)
        {
            // For example, "C1_g1.xml" gives "C1_g1", the prefix that the payload wildcard uses.
            string baseName = Path.GetFileNameWithoutExtension(metaFile);
            AFDocumentMetaData metaData = AFDocumentMetaData.ReadDocumentMetaDataFromXml(metaFile);
            // the payload is the spooled file the metadata names (one of several files of a multi-select job),
            // else every file of the document's base name
            string named = metaData == null || string.IsNullOrEmpty(metaData.OriginalFilename) ? null : Path.Combine(WatchFolder, metaData.OriginalFilename);
            // If the named file is missing, the wildcard is used. Example: "C1_g1*" matches
            // C1_g1.xml, C1_g1_a.ps and C1_g1_b.pdf; the metadata file and any other AFDocument
            // XML are dropped, which leaves two payload files.
            List<string> payload = named != null && File.Exists(named) ? new List<string> { named }
                : FileUtil.GetFilesByWildcard(WatchFolder, baseName + "*").Where(o => !o.Equals(metaFile, StringComparison.OrdinalIgnoreCase) && !isMetaDataFile(o)).ToList();
            // Without metadata there is no case key for the dashboard, so the files go straight to
            // the non-fatal failure path with no dashboard row.
            if (metaData == null)
            {
                handleFailure(metaFile, payload, false);
                return;
            }
            log.Info("Transmitting " + metaFile + "\n" + metaData);
            // The payload is listed before conversion, so stripped .ps names appear here.
            string fileName = string.IsNullOrEmpty(metaData.OriginalFilename)
                ? string.Join(", ", payload.Select(o => FileUtil.StripAFStdFileName(Path.GetFileName(o))))
                : metaData.OriginalFilename;
            updateDashboard(metaData, fileName, DocumentStatus.Transmitting);
            updateDashboard(metaData, fileName, sendDocument(metaFile, metaData, payload, webDavUrl, rootAction));
        }

        /// <summary>
        /// A first element named AFDocument makes a file metadata. Any read or parse error returns
        /// false, so binary payload files are treated as payload, not metadata.
        /// </summary>
        private static bool isMetaDataFile(string path)
        {
            try
            {
                using (var reader = System.Xml.XmlReader.Create(path))
                {
                    return reader.MoveToContent() == System.Xml.XmlNodeType.Element && reader.LocalName == "AFDocument";
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private DocumentStatus sendDocument(string metaFile, AFDocumentMetaData metaData, List<string> payload, string webDavUrl, IRootAction rootAction)
        {
            // With nothing to send, retrying cannot help, so this is fatal and the metadata goes
            // to FailFolder.
            if (payload.Count == 0)
            {
                log.Error("No payload file found for " + metaFile);
                return handleFailure(metaFile, payload, true);
            }
            try
            {
                for (int i = 0; i < payload.Count; i++)
                {
                    // Each entry is replaced in place by its PDF, so the upload, delete and move
                    // steps below all act on the PDF. Entries converted before a later failure
                    // stay as PDFs and are moved in that form.
                    if (FileUtil.IsPostScriptFile(payload[i]))
                    {
                        ConversionResult conversion = convertPostScript(payload[i]);
                        if (conversion.ConvertStatus != ConversionStatus.SUCCESS)
                        {
                            // FATAL (the file is too large) goes to FailFolder; ERROR takes the
                            // retry path.
                            return handleFailure(metaFile, payload, conversion.ConvertStatus == ConversionStatus.FATAL);
                        }
                        payload[i] = conversion.ConvertedFilename;
                    }
                }

                var locations = new List<string>();
                // One tracer covers folder creation and every upload. It is stopped with 500 when
                // no folder is made and with 200 after the last upload; an exception from an
                // upload reaches the catch below.
                using (IWebRequestTracer webRequestTracer = rootAction.TraceWebRequest(webDavUrl))
                {
                    webRequestTracer.Start();
                    string folderUrl = HttpWebDavUtil.MakeFolder(metaData.Cocode, webDavUrl, webRequestTracer);
                    if (folderUrl == null)
                    {
                        webRequestTracer.Stop(500);
                        log.Error("WebDAV folder could not be made under " + webDavUrl);
                        return handleFailure(metaFile, payload, false);
                    }
                    foreach (string file in payload)
                    {
                        // Only the file name is URL-encoded; folderUrl is used exactly as
                        // MakeFolder returns it.
                        string remoteUrl = folderUrl + HttpUtility.UrlEncode(Path.GetFileName(file));
                        HttpWebDavUtil.SendFile(file, remoteUrl, webRequestTracer);
                        locations.Add(remoteUrl);
                    }
                    webRequestTracer.Stop(200);
                }
                // The joined URLs tell the web service where the evidence was put.
                metaData.ExternalFilePayloadLocation = string.Join(AFDocumentMetaData.EVIDDELIMITER, locations);

                int evidenceProcessed;
                // An unknown domain throws from createTransmitService and ends up as a non-fatal
                // failure in the catch.
                ServiceResult result = createTransmitService(metaData).CallWebService(out evidenceProcessed, rootAction);
                if (result.Status != StatusType.SUCCESS)
                {
                    log.Error("Transmit failed for " + metaFile + ": " + result.ErrorMessage);
                    return handleFailure(metaFile, payload, false);
                }
                log.Info("Transmitted " + metaFile + ", evidence processed: " + evidenceProcessed);
            }
            catch (System.Exception ex)
            {
                log.Error("Exception while transmitting " + metaFile, ex);
                return handleFailure(metaFile, payload, false);
            }

            // Success clears the retry count, then deletes the metadata and the payload, which by
            // now holds the converted PDFs.
            attempts.Remove(Path.GetFileName(metaFile));
            FileUtil.DeleteFile(metaFile);
            foreach (string file in payload)
            {
                FileUtil.DeleteFile(file);
            }
            return DocumentStatus.Transmitted;
        }

        private WebServiceBase<int> createTransmitService(AFDocumentMetaData metaData)
        {
            // The TRS check must come before the general ARBITRATION check, or TRS documents would
            // go to the Olf service.
            if (metaData.AppDomain == ApplicationDomain.SUBROGATION)
            {
                return new SubroTransmitService(UserId, Password, metaData);
            }
            if (metaData.AppDomain == ApplicationDomain.ARBITRATION && metaData.AppSubDomain == ApplicationSubDomain.TRS)
            {
                return new TrsTransmitService(UserId, Password, metaData);
            }
            if (metaData.AppDomain == ApplicationDomain.ARBITRATION)
            {
                return new OlfTransmitService(UserId, Password, metaData);
            }
            throw new InvalidOperationException("Unknown application domain " + metaData.AppDomain);
        }

        /// <summary>
        /// Converts "x.ps" into "x.pdf" beside it with Ghostscript and deletes the PostScript file.
        /// </summary>
        private ConversionResult convertPostScript(string psFile)
        {
            ConversionResult result = new ConversionResult();
            // The length is in bytes. An oversized file is FATAL, so Ghostscript never runs on it.
            if (new FileInfo(psFile).Length > Properties.Settings.Default.GhostScript_MaxPSSize)
            {
                log.Error("PostScript file is larger than GhostScript_MaxPSSize: " + psFile);
                result.ConvertStatus = ConversionStatus.FATAL;
                return result;
            }
            // For example, "C1_g1_a.ps" becomes "C1_g1_a.pdf" in the same folder.
            string pdfFile = Path.ChangeExtension(psFile, ".pdf");
            try
            {
                // PdfWrite returns -1 on a time-out or a failed start, so those count as ERROR. So
                // does a zero exit code that leaves no PDF.
                int exitCode = GhostScript.PdfWrite(psFile, pdfFile);
                if (exitCode != 0 || !File.Exists(pdfFile))
                {
                    log.Error("Ghostscript failed (exit code " + exitCode + ") converting " + psFile);
                    result.ConvertStatus = ConversionStatus.ERROR;
                }
            }
            catch (System.Exception ex)
            {
                log.Error("Ghostscript could not be run", ex);
                result.ConvertStatus = ConversionStatus.ERROR;
            }
            // On failure any partial PDF is removed and the PostScript is kept, so a retry can
            // convert it again.
            if (result.ConvertStatus != ConversionStatus.SUCCESS)
            {
                FileUtil.DeleteFile(pdfFile);
                return result;
            }
            FileUtil.DeleteFile(psFile);
            result.ConvertedFilename = pdfFile;
            return result;
        }

        /// <summary>
        /// Main service: files go to RetryFolder (FailFolder when fatal). Retry service: files stay until
        /// MaxRetryAttemptsPerFile or MaxRetryFileAge is reached (or at once when fatal), then go to FailFolder.
        /// </summary>
        private DocumentStatus handleFailure(string metaFile, List<string> payload, bool fatal)
        {
            // Counts are keyed by file name alone, so they survive the file staying in the same
            // folder between passes.
            string name = Path.GetFileName(metaFile);
            string targetFolder = fatal ? FailFolder : RetryFolder;
            if (RetryTransmitOnError && !fatal)
            {
                int count;
                // The first failure finds no entry, leaves count at 0 and stores 1.
                attempts.TryGetValue(name, out count);
                attempts[name] = ++count;
                double age = (DateTime.Now - File.GetLastWriteTime(metaFile)).TotalMilliseconds;
                bool expired = count >= MaxRetryAttemptsPerFile || (MaxRetryFileAge > 0 && age >= MaxRetryFileAge);
                log.Info("Retry attempt " + count + " failed for " + name + (expired ? ", giving up" : ""));
                // A null target leaves the files in the watch folder for the next pass.
                targetFolder = expired ? FailFolder : null;
            }
            if (targetFolder != null)
            {
                attempts.Remove(name);
                Directory.CreateDirectory(targetFolder);
                // The metadata moves together with its payload. An existing file at the
                // destination is deleted first, because File.Move does not overwrite.
                foreach (string file in payload.Concat(new[] { metaFile }))
                {
                    string dest = Path.Combine(targetFolder, Path.GetFileName(file));
                    FileUtil.DeleteFile(dest);
                    File.Move(file, dest);
                }
                // the age in the retry folder counts from the move
                File.SetLastWriteTime(Path.Combine(targetFolder, name), DateTime.Now);
                log.Info("Moved " + name + " and its payload to " + targetFolder);
            }
            // Moving to RetryFolder and leaving files in place both report Retrying.
            return targetFolder == FailFolder ? DocumentStatus.Error : DocumentStatus.Retrying;
        }

        /// <summary>
        /// Adds or updates the document's row (key CaseReference + MetadataGuid) and writes ZalnoNor.xml.
        /// </summary>
        private void updateDashboard(AFDocumentMetaData metaData, string fileName, DocumentStatus status)
        {
            // TrsCaseId wins, then DocketNumber, then ClaimNumber. The row key is the case
            // reference followed by the Guid, for example "D-17" + "g1" gives "D-17g1".
            string caseRef = !string.IsNullOrEmpty(metaData.TrsCaseId) ? metaData.TrsCaseId
                : !string.IsNullOrEmpty(metaData.DocketNumber) ? metaData.DocketNumber : metaData.ClaimNumber;
            lock (DashboardManager)
            {
                // Reusing the row lets the final status overwrite the Transmitting entry.
                // SubmittedOn is refreshed on both writes.
                TransmitEventDetail detail = DashboardManager[caseRef + metaData.Guid] ?? new TransmitEventDetail();
                detail.MetadataGuid = metaData.Guid;
                detail.CaseReference = caseRef;
                detail.ClaimNumber = metaData.ClaimNumber;
                detail.Username = metaData.Username;
                detail.EvidenceTypes = metaData.EvidenceItems.Select(o => o.DocumentType).ToList();
                detail.FileName = fileName;
                detail.Status = status;
                detail.SubmittedOn = DateTime.Now;
                DashboardManager[caseRef + metaData.Guid] = detail;
                // the tray reads the file at any time: a write that meets a reader is tried again
                for (int attempt = 0; attempt < 5 && !ZalnoNorManager.WriteDocumentsToXml(DashboardManager, DashboardSettingsFolder); attempt++)
                {
                    System.Threading.Thread.Sleep(200);
                }
            }
        }
    }
}
