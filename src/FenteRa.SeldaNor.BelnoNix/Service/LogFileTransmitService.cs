/*
 * Gathers log, rotated, config and properties files from the watch folder, creates a dated folder
 * under the WebDAV logs URL, then uploads each file under a time-stamped name. Every step is
 * wrapped in an OpenKit action and web-request tracer, so timing, file names and the final count
 * are reported. The first exception stops the loop. The count of completed uploads, kept in
 * filesSent, then decides how many files from the front of the list the finally block deletes.
 */
using FenteRa.SeldaNor.DortaRen;
using Dynatrace.OpenKit.API;
using FenteRa.SeldaNor.DortaRen.OpenKit;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Web;

namespace FenteRa.SeldaNor.BelnoNix.Service
{
/// <summary>
/// Uploads every log, rotated-log and config file found in the watch folder to a dated WebDAV
/// folder, then deletes the ones sent locally.
/// </summary>
public class LogFileTransmitService : TransmitService
{
  /// <summary>
  /// Passed to MakeFolder when the dated upload folder is created.
  /// </summary>
  public string Cocode { get; set; }
  private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof (LogFileTransmitService));
  public override void Run()
  {
    log.Trace("LogFileTransmitService running...");
    // The four searches are merged in a fixed order (.log, .1, .config, .properties), and both the
    // upload loop and the deletion range follow that order.
    List<string> logFiles = FileUtil.GetFilesByWildcard(this.WatchFolder, "*.log");
    List<string> rotatedFiles = FileUtil.GetFilesByWildcard(this.WatchFolder, "*.1");
    List<string> configFiles = FileUtil.GetFilesByWildcard(this.WatchFolder, "*.config");
    List<string> propertiesFiles = FileUtil.GetFilesByWildcard(this.WatchFolder, "*.properties");
    logFiles.AddRange(rotatedFiles);
    logFiles.AddRange(configFiles);
    logFiles.AddRange(propertiesFiles);
    // With nothing to send, the method returns before settings are read or an OpenKit session
    // opens.
    if (logFiles.Count <= 0)
      return;
    log.Info("Found " + logFiles.Count.ToString() + " log/config files to send");
    string logsUrl = string.Empty;
    try
    {
      // If reading settings fails, the error is only logged, and the upload block below still runs
      // with logsUrl unchanged.
      logsUrl = AFSettingsManager.ReadAFSettingsFromXml(this.AFSettingsFolder).WebDAVUrl + "logs/";
    }
    catch (System.Exception ex)
    {
      log.Error("SettingsManager can't be created", ex);
    }
    int filesSent = 0;
    try
    {
      using (IOpenKit openKit = new AfOpenKitBuilder().Build())
      {
        using (ISession session = openKit.CreateSession())
        {
          using (IRootAction rootAction = session.EnterAction(AfOpenKitConstants.ACTION_TRANSMIT_LOGS))
          {
            // These identity values come from the shared AfOpenKitData instance, not from this
            // object's Cocode property.
            rootAction.ReportValue(AfOpenKitConstants.COCODE, AfOpenKitData.Instance.Cocode);
            rootAction.ReportValue(AfOpenKitConstants.USERNAME, AfOpenKitData.Instance.UserName);
            rootAction.ReportValue(AfOpenKitConstants.COMPUTERNAME, AfOpenKitData.Instance.ComputerName);
            rootAction.ReportValue(AfOpenKitConstants.AF_USERNAME, AfOpenKitData.Instance.AFUserName);
            Stopwatch stopwatch = Stopwatch.StartNew();
            string datedFolderName = null;
            using (IAction action = rootAction.EnterAction(AfOpenKitConstants.ACTION_MAKE_LOGS_DIRECTORY))
            {
              using (IWebRequestTracer webRequestTracer = action.TraceWebRequest(logsUrl))
              {
                webRequestTracer.Start();
                // A null result skips every upload below, so filesSent stays zero and the finally
                // block deletes nothing.
                datedFolderName = HttpWebDavUtil.MakeFolder(this.Cocode, logsUrl, webRequestTracer);
                webRequestTracer.Stop(200);
              }
              action.LeaveAction();
            }
            if (datedFolderName != null)
            {
              foreach (string filename in logFiles)
              {
                using (IAction action = rootAction.EnterAction(AfOpenKitConstants.ACTION_TRANSMIT_LOG_FILE))
                {
                  using (IWebRequestTracer webRequestTracer = action.TraceWebRequest(logsUrl))
                  {
                    webRequestTracer.Start();
                    action.ReportValue(AfOpenKitConstants.FILENAME, Path.GetFileName(filename));
                    log.Trace("Log file: " + filename);
                    string extension = Path.GetExtension(filename);
                    // With hh-mm-sstt, a file sent at 3:07:09 PM gets 03-07-09PM; hh is a 12-hour
                    // clock, so the AM/PM designator keeps morning and afternoon names apart.
                    string timestamp = DateTime.Now.ToString("hh-mm-sstt");
                    // For example, app.log becomes app.03-07-09PM.log, which is then URL-encoded
                    // before it is appended to the dated folder path.
                    string escapedDataString = HttpUtility.UrlEncode(Path.GetFileNameWithoutExtension(filename) + "." + timestamp + extension);
                    log.Trace("Morphed file: " + escapedDataString);
                    HttpWebDavUtil.SendFile(filename, datedFolderName + escapedDataString, webRequestTracer);
                    // The count rises only after SendFile returns, so a file whose upload throws
                    // is neither counted nor deleted.
                    ++filesSent;
                    webRequestTracer.Stop(200);
                  }
                  action.LeaveAction();
                }
              }
              stopwatch.Stop();
              log.Info("All log files sent. Total time = " + stopwatch.Elapsed.TotalSeconds.ToString() + " secs");
            }
            else
              log.Error("No log files were sent to AF servers");
            // Reported whether or not the dated folder was made, so a failed folder step shows
            // zero files sent.
            rootAction.ReportValue(AfOpenKitConstants.FILES_SENT, filesSent);
            rootAction.LeaveAction();
          }
          session.End();
        }
        // Shutdown runs only when no exception occurred; on failure the using blocks still dispose
        // the action, session and OpenKit instance.
        openKit.Shutdown();
      }
    }
    catch (System.Exception ex)
    {
      log.Error("Error sending log file(s) via WebDAV", ex);
      // For a WebException, the transport status and, when a response exists, the HTTP status code
      // are also logged.
      WebException webException = ex as WebException;
      if (webException != null)
      {
        HttpWebResponse response = webException.Response as HttpWebResponse;
        log.Error("Response status from WebException : " + webException.Status.ToString());
        if (response != null)
          log.Error("HTTP resp code : " + response.StatusCode.ToString());
      }
      // Logged only on failure: with five files and an exception on the third, this reports 2 of
      // 5.
      log.Info(filesSent.ToString() + " files out of " + logFiles.Count.ToString() + " were sent");
    }
    finally
    {
      // Runs whether or not uploading succeeded. Files go in list order, so the first filesSent
      // were sent; the rest stay in the spool folder for the next pass.
      log.Info("Removing the sent log/config files from the spool folder");
      foreach (string path in logFiles.GetRange(0, filesSent))
        FileUtil.DeleteFile(path);
    }
  }
}
}
