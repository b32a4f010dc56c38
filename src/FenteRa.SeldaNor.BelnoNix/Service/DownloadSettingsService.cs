using System;
using System.IO;
using System.Security;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.OpenKit;
using FenteRa.SeldaNor.DortaRen.WebServiceWrapper;

namespace FenteRa.SeldaNor.BelnoNix.Service
{
    /// <summary>
    /// Service to obtain settings from webservice and write to local data folder
    /// </summary>
    public class DownloadSettingsService
    {
        /// <summary>
        ///  The logger
        /// </summary>
        private static readonly SanitizerLogger log =
            SanitizerLogger.GetLogger(typeof(DownloadSettingsService));

        /// <summary>
        ///  The userid for the webservice.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        ///  The password for the webservice.
        /// </summary>
        public SecureString Password { get; set; }

        /// <summary>
        ///  The cocode for the webservice.
        /// </summary>
        public string Cocode { get; set; }

        /// <summary>
        /// The Physical path to the data folder
        /// </summary>
        public string SettingsPath { get; set; }

        /// <summary>
        /// The entry point for the service.
        /// </summary>
        public void Run()
        {
            log.Info("DownloadSettingsService running... Looking for updates to AF settings");

            // OpenKit, the session and the root action are all created fresh and disposed on every
            // run.
            using (var openKit = new AfOpenKitBuilder().Build())
            {
                using (var session = openKit.CreateSession())
                {
                    using (var rootAction = session.EnterAction(AfOpenKitConstants.ACTION_SETTINGS_LOOKUP))
                    {
                        // These usage values are reported before the web service call, so they
                        // reach telemetry whether or not the call succeeds.
                        rootAction.ReportValue(AfOpenKitConstants.COCODE, AfOpenKitData.Instance.Cocode);
                        rootAction.ReportValue(AfOpenKitConstants.USERNAME, AfOpenKitData.Instance.UserName);
                        rootAction.ReportValue(AfOpenKitConstants.COMPUTERNAME, AfOpenKitData.Instance.ComputerName);
                        rootAction.ReportValue(AfOpenKitConstants.AF_USERNAME, AfOpenKitData.Instance.AFUserName);

                        // Create new webservice instance
                        var settingsService = new SettingsService(this.UserId, this.Password, this.Cocode);
                        log.Info("Constructed SettingsService successfully");

                        // Requests AF settings from webservice
                        log.Info("Declared AFSettingsManager");
                        AFSettingsManager resultSettings;

                        // resultSettings is used only on the Success path. Any other status skips
                        // processing entirely.
                        ServiceResult serviceResult = settingsService.CallWebService(out resultSettings, rootAction);
                        log.Info("Called SettingsService successfully");

                        if (serviceResult.Status == StatusType.SUCCESS)
                        {
                            // If the service request was a success, process the new AF Settings
                            // Determine if a difference exists between the new and existing settings
                            log.Info("SettingsService success, process AF Settings");
                            processAFSettings(resultSettings);
                        }
                        else
                        {
                            // Service has failed - log an error message and reattempt to download
                            // on the next iteration
                            log.Error($"AF settings download webservice failed for UserId: {this.UserId}, cocode: {this.Cocode}");
                            log.Info($"The download of AF settings will be retried on the next iteration");
                        }

                        // The action is left before the session ends and the session ends before
                        // OpenKit shuts down. Each telemetry object is closed ahead of its parent.
                        rootAction.LeaveAction();
                    }

                    session.End();
                }

                openKit.Shutdown();
            }
        }

        /// <summary>
        /// Runs only after a successful download. Read and write failures are logged here rather
        /// than rethrown, so Run still completes its telemetry cleanup.
        /// </summary>
        private void processAFSettings(AFSettingsManager resultSettings)
        {
            try
            {
                // Loads the settings from the data folder file (pass in the settings folder path)
                log.Debug("Loading existing AFSettings file from the data folder");
                log.Info($"Process AF Settings, settingsPath = {this.SettingsPath}");
                // A missing or unreadable settings file throws here and is caught below. In that
                // case the new settings are not written on this run.
                var existingSettingsFileContents = FileUtil.ReadAllText(
                    Path.Combine(this.SettingsPath, AFSettingsManager.PRIMARY_FILENAME));

                // Serialize the new settings file and compare file contents
                var newSettingsFileContents = AFSettingsManager.WriteAFSettingsToXml(resultSettings);
                // This is a plain string comparison of the serialized XML. Any formatting
                // difference from the existing file counts as a change and triggers a rewrite,
                // even when the values are the same.
                if (existingSettingsFileContents != newSettingsFileContents)
                {
                    // Settings have changed and the AF settings are updated
                    log.Info("An updated set of AF settings was received from the server");

                    // The XML is serialized a second time here, this time to disk. A false return
                    // leaves the existing file in place so a later run can retry.
                    if (AFSettingsManager.WriteAFSettingsToXml(resultSettings, this.SettingsPath) == false)
                    {
                        log.Error("AF settings were NOT updated with the revised data from the server");
                        log.Info($"AF settings update will be retried on the next iteration");
                    }
                    else
                    {
                        log.Info("AF settings were successfully updated with a new version");
                    }
                }
                else
                {
                    // Settings have NOT changed, and no action is taken here
                    log.Info("Current Settings located at " + this.SettingsPath + AFSettingsManager.PRIMARY_FILENAME +
                             " are the same as new settings, no action taken.");
                }
            }
            catch (System.Exception ex)
            {
                log.Error("Failed to read and/or write AF settings from/to disk", ex);
                log.Info($"The AF settings update will be retried on the next iteration");
            }
        }
    }
}
