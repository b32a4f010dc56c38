using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using FenteRa.SeldaNor.BelnoNix;
using System.Threading;
using FenteRa.SeldaNor.BelnoNix.Exception;
using FenteRa.SeldaNor.BelnoNix.Service;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.BelnoNix
{
    // ReSharper disable once CommentTypo
    /// <summary>
    /// Singleton class that is the core of the whole SeldaNor service (background agent)
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    public class CoreMonitorService
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(CoreMonitorService));

        private readonly object lockMainTimer = new object();
        private readonly object lockRetryTimer = new object();
        private readonly object lockDownloadTimer = new object();
        private readonly object lockDashboardPurgeTimer = new object();
        private readonly object lockStartupServiceTimer = new object();

        private AFConfigSettings configSettings = null;

        private ConfigChangedService afConfigChangedSrv = null;
        private EvidenceTransmitService evidenceSrv = null;
        private EvidenceTransmitService retryEvidenceSrv = null;
        private LogFileTransmitService logFileSrv = null;
        private DownloadSettingsService downloadSrv = null;
        private DashboardPurgeService dashboardPurgeSrv = null;

        private System.Timers.Timer mainFolderWatcherTimer = null;
        private System.Timers.Timer retryFolderWatcherTimer = null;
        private System.Timers.Timer downloadSettingsTimer = null;
        private System.Timers.Timer dashboardPurgeTimer = null;
        private System.Timers.Timer startServiceTimer = null;

        Dictionary<int, RetryConfig> retryTimerConfigScheme = null;

        int retryLevel = 1;
        int retryCount = 0;

        private readonly static CoreMonitorService instance = new CoreMonitorService();
        ZalnoNorManager dashboardMgr = null;

        /// <summary>
        /// Exit code while running as a service or running the console in visual studio
        /// </summary>
        public int ExitCode { get; set; }

        public Status ServiceStatus { get; set; }

        /// <summary>
        /// Singleton instance of CoreMonitorService
        /// </summary>
        public static CoreMonitorService Instance
        {
            get
            {
                return CoreMonitorService.instance;
            }
        }

        /// <summary>
        /// private constructor
        /// </summary>
        private CoreMonitorService()
        {
            log.Debug("CoreMonitorService constructor created, default status to Stopped");
            this.ServiceStatus = Status.Stopped;
        }

        /// <summary>
        /// The first method called when service starts
        /// Reads the configuration, sets up the tasks and starts the timers
        /// </summary>
        public void Start()
        {
            log.Info("Start method firing...");
            this.ServiceStatus = Status.Starting;

            //init timers here
            timerSetup();

            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            readConfig(true);

            //--config reconfiguration using attention file (start-service.txt path setup)
            try
            {
                string pathToConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory , Properties.Settings.Default.SeldaNorProperties);
                log.Debug("pathToConfig = " + pathToConfig);

                afConfigChangedSrv = new ConfigChangedService(pathToConfig);
                if (afConfigChangedSrv.Check(true))
                {
                    readConfig(true);
                }
            }
            catch (System.Exception)
            {
                this.ExitCode = 1064;
                throw new IOException("Error loading SeldaNor properties (config).\n");
            }
            taskSetup();
            this.ServiceStatus = Status.Running;
            log.Info("SeldaNor configuration was read successfully and tasks were setup");
#if (DEBUG != true)
            log.Info("SeldaNor service running in Release mode");
#else
            log.Info("SeldaNor service running in DEBUG mode");
#endif
            log.Debug("Watching spool folder for activity: " + configSettings.SpoolFolder + "");
            mainFolderWatcherTimer.Interval = getInterval(Properties.Settings.Default.SpoolPollInterval, 5000);
            mainFolderWatcherTimer.Start();

            //retry timer setup
            retryLevel = 1;
            retryCount = 0;
            retryTimerConfigScheme = retryIntervalSetup();
            retryEvidenceSrv.MaxRetryFileAge= calcTotalRetryTime(retryTimerConfigScheme);
            retryFolderWatcherTimer.Interval = retryTimerConfigScheme[retryLevel].Interval;
            log.Debug("Level 1 retry interval = " + retryTimerConfigScheme[retryLevel].Interval);
            retryFolderWatcherTimer.Start();

            downloadSettingsTimer.Interval = 500;
            downloadSettingsTimer.Start();

            int pollPurgeInterval = getInterval(Properties.Settings.Default.DashboardPurgePollInterval, 86400000);
            log.Info("Dashboard Purge Poll Interval: " + pollPurgeInterval);
            dashboardPurgeTimer.Interval = pollPurgeInterval;
            dashboardPurgeTimer.Start();

            startServiceTimer.Interval = 500;
            startServiceTimer.Start();

        }

        /// <summary>
        /// The final method called when service stops
        /// Stops and disposes the timers
        /// </summary>
        public void Stop()
        {
            this.ServiceStatus = Status.Stopping;

            log.Info("Stop firing... ThreadID : " + System.Threading.Thread.CurrentThread.ManagedThreadId);
            if (mainFolderWatcherTimer != null)
            {
                lock (lockMainTimer)
                {
                    log.Info("Stopping mainFolderWatcher...");
                    mainFolderWatcherTimer.Stop();
                    mainFolderWatcherTimer.Elapsed -= mainFolderWatcherTimer_Elapsed;
                    mainFolderWatcherTimer.Dispose();
                    mainFolderWatcherTimer = null;
                }
            }
            if (retryFolderWatcherTimer != null)
            {
                lock (lockRetryTimer)
                {
                    log.Info("Stopping retryFolderWatcher...");
                    retryFolderWatcherTimer.Stop();
                    retryFolderWatcherTimer.Elapsed -= retryFolderWatcherTimer_Elapsed;
                    retryFolderWatcherTimer.Dispose();
                    retryFolderWatcherTimer = null;
                }
            }
            if (downloadSettingsTimer != null)
            {
                lock (lockDownloadTimer)
                {
                    log.Info("Stopping downloadSettings...");
                    downloadSettingsTimer.Stop();
                    downloadSettingsTimer.Elapsed -= downloadTimer_Elapsed;
                    downloadSettingsTimer.Dispose();
                    downloadSettingsTimer = null;
                }
            }
            if (dashboardPurgeTimer != null)
            {
                lock (lockDashboardPurgeTimer)
                {
                    log.Info("Stopping dashboardPurge...");
                    dashboardPurgeTimer.Stop();
                    dashboardPurgeTimer.Elapsed -= dashboardPurgeTimer_Elapsed;
                    dashboardPurgeTimer.Dispose();
                    dashboardPurgeTimer = null;
                }
            }

            ServiceStatus = Status.Stopped;

            log.Info("OnStop method complete");
        }

        /// <summary>
        /// mainFolderWatcherTimer event - re-reads changed configuration, then transmits evidence and log files from the spool folder
        /// </summary>
        private void mainFolderWatcherTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (lockMainTimer)
            {
                // An event queued before Stop disposed this timer finds the field null, or a new
                // timer after a restart: it is not this timer's turn.
                if (sender != mainFolderWatcherTimer) return;
                log.Trace("***mainFolderWatcherTimer_Elapsed... ThreadID : " + System.Threading.Thread.CurrentThread.ManagedThreadId);
                mainFolderWatcherTimer.Enabled = false;
                try
                {
                    bool forceParse = false;
                    if (afConfigChangedSrv.Check(forceParse))
                    {

                        try
                        {
                            log.Info("Re-reading SeldaNor configuration settings");
                            readConfig(false);
                            evidenceSrv.UserId = configSettings.UserId;
                            evidenceSrv.Password = configSettings.Password;

                            retryEvidenceSrv.UserId = configSettings.UserId;
                            retryEvidenceSrv.Password = configSettings.Password;

                            downloadSrv.UserId = configSettings.UserId;
                            downloadSrv.Password = configSettings.Password;
                            downloadSrv.Cocode = configSettings.Cocode;
                        }
                        catch (System.Exception ex)
                        {
                            log.Error("Exception while re-reading the configuration", ex);
                        }
                    }
                    evidenceSrv.Run();      // Process all Files - start process control

                    // LogFile checks only for log file (_log.xml), transmits immediately if present.
                    logFileSrv.Run();
                }
                catch (ServiceConfigurationException ex)
                {
                    //Client-Service configuration mis-match is logged
                    log.Error("Evidence transmit service is misconfigured", ex);
                }
                finally
                {
                    mainFolderWatcherTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// retryFolderWatcherTimer event - retransmit evidence from retry folder - process control
        /// </summary>
        private void retryFolderWatcherTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (lockRetryTimer)
            {
                // a stale event of a stopped timer (see mainFolderWatcherTimer_Elapsed)
                if (sender != retryFolderWatcherTimer) return;
                log.Trace("******retryFolderWatcherTimer_Elapsed... ThreadID : " + System.Threading.Thread.CurrentThread.ManagedThreadId);
                retryFolderWatcherTimer.Enabled = false;

                try
                {
                    retryEvidenceSrv.Run();

                    if (retryEvidenceSrv.RetryInProgress)
                    {
                        log.Debug("retry is InProgress at level " + retryLevel);
                        retryCount++;
                        if (retryCount >= retryTimerConfigScheme[retryLevel].Attempts)
                        {
                            retryLevel++;
                            retryCount = 0;
                            RetryConfig retryConfigLevel;
                            if (retryTimerConfigScheme.TryGetValue(retryLevel, out retryConfigLevel))
                            {
                                log.Info("Retry moving up to level " + retryLevel);
                                retryFolderWatcherTimer.Interval = retryConfigLevel.Interval;
                            }
                            else
                            {
                                log.Info("Retry moving back to level 1");
                                retryLevel = 1;
                                retryFolderWatcherTimer.Interval = retryTimerConfigScheme[retryLevel].Interval;
                            }
                        }

                    }
                    else
                    {
                        log.Trace("Retry timer is resetting to level 1, retryCount = 0");
                        retryCount = 0;
                        retryLevel = 1;
                        retryFolderWatcherTimer.Interval = retryTimerConfigScheme[retryLevel].Interval;
                    }
                }
                catch (ServiceConfigurationException ex)
                {
                    //Client-Service configuration mis-match is logged
                    log.Error("Retry service is misconfigured", ex);
                }
                finally
                {
                    retryFolderWatcherTimer.Enabled = true;
                }
            }
        }

        private void downloadTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (lockDownloadTimer)
            {
                // a stale event of a stopped timer (see mainFolderWatcherTimer_Elapsed)
                if (sender != downloadSettingsTimer) return;
                log.Debug("*********downloadTimer_Elapsed... ThreadID : " + System.Threading.Thread.CurrentThread.ManagedThreadId);
                downloadSettingsTimer.Enabled = false;
                try
                {
                    downloadSrv.Run();
                    int pollInterval = getInterval(Properties.Settings.Default.DownloadPollInterval, 43200000);
                    downloadSettingsTimer.Interval = pollInterval;
                    DateTime nextTime = DateTime.Now.AddMilliseconds(pollInterval);
                    log.Info("Download Timer - Next Server check will occur at " + nextTime.ToString("ddd MMM d yyyy h:mm tt"));
                }
                finally
                {
                    downloadSettingsTimer.Enabled = true;
                }
            }
        }

        private void dashboardPurgeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (lockDashboardPurgeTimer)
            {
                // a stale event of a stopped timer (see mainFolderWatcherTimer_Elapsed)
                if (sender != dashboardPurgeTimer) return;
                log.Debug("*********dashboardPurgeTimer_Elapsed... ThreadID : " + System.Threading.Thread.CurrentThread.ManagedThreadId);
                dashboardPurgeTimer.Enabled = false;
                try
                {
                    dashboardPurgeSrv.Run();
                }
                finally
                {
                    dashboardPurgeTimer.Enabled = true;
                }
            }
        }

        private void startServiceTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (lockStartupServiceTimer)
            {
                log.Debug(String.Format("Looking at Directory {0} for a Start Service Indicator ...", AFConfigPathManager.Instance.SeldaNorRoamingDataFolder));
                if (Directory.Exists(AFConfigPathManager.Instance.SeldaNorRoamingDataFolder))
                {
                    string pathToStartServiceFile = Sanitizer.SanitizeFileName(Path.Combine(AFConfigPathManager.Instance.SeldaNorRoamingDataFolder, "start-service.txt"));
                    if (File.Exists(pathToStartServiceFile))
                    {
                        log.Info(String.Format("Found Start Service Indicator {0}", pathToStartServiceFile));

                        // Handle the start indicator -> Determine if we should start the SeldaNor service or not.
                        if (CoreMonitorService.Instance.ServiceStatus == Status.Stopped || CoreMonitorService.Instance.ServiceStatus == Status.Stopping)
                        {
                            log.Info("Service was stopped, starting");
                            CoreMonitorService.Instance.Start();
                        }
                        // Delete the start indicator
                        File.Delete(pathToStartServiceFile);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the settings from the configuration file.
        /// </summary>
        /// <param name="setExitCodeOnError"></param>
        private void readConfig(Boolean setExitCodeOnError)
        {
            string pathToConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory , Properties.Settings.Default.SeldaNorProperties);
            configSettings = new AFConfigSettings(pathToConfig);

            string configError = "";

            if (!configSettings.LoadProperties())
            {
                string allError = configSettings.GetAllErrorMessages();
                log.Error("The SeldaNor service will not start due to critical errors during load");
                if (setExitCodeOnError)
                {
                    ExitCode = 1064;
                }
                throw new IOException("Error loading SeldaNor properties (config).\n" + allError);
            }

            if (!configSettings.ValidateSystemProps(out configError))
            {
                log.Error("The SeldaNor service will not start due to critical errors during validation");
                if (setExitCodeOnError)
                {
                    ExitCode = 1064;
                }
                throw new System.InvalidOperationException("Required system properties are invalid/missing: " + configError);
            }

            if (HttpProxyUtil.Init(configSettings) == false)
            {
                log.Error("Proxy config issue:\n\t" + HttpProxyUtil.ErrorMessage);
                if (setExitCodeOnError)
                {
                    ExitCode = 1064;
                }
                throw new System.InvalidOperationException("Required proxy settings are invalid/missing: " + HttpProxyUtil.ErrorMessage);
            }
        }

        /// <summary>
        /// Setup of the dashboard manager and of the transmit, download and purge services.
        /// </summary>
        private void taskSetup()
        {
            String userid;

            /** Read in the Dashboard XML and create initial XmlDocument and ZalnoNorManager*
             * Note: The ZalnoNorManager may be empty, and the XmlDocument may be null if Dashboard.xml doesn't exist*/
            try
            {
                dashboardMgr = new ZalnoNorManager();
                log.Info("about to create ZalnoNor.xml, User Roaming Data Folder is: " + AFConfigPathManager.Instance.SeldaNorRoamingDataFolder);

                dashboardMgr = ZalnoNorManager.ReadDocumentsFromXml(AFConfigPathManager.Instance.SeldaNorRoamingDataFolder);
            }
            catch (System.Exception ex)
            {
                log.Warn("ZalnoNor XML read exception", ex);
                log.Info("Setting ZalnoNorManager to empty object");

                if (!ZalnoNorManager.WriteDocumentsToXml(dashboardMgr, AFConfigPathManager.Instance.SeldaNorRoamingDataFolder))
                    log.Error(String.Format("Could not write fresh copy of ZalnoNorManager to XML file, fileName: {0}", AFConfigPathManager.Instance.SeldaNorRoamingDataFolder));
            }

            userid = configSettings.UserId;

            // main Watch Folder - new files transmit
            evidenceSrv = new EvidenceTransmitService();
            evidenceSrv.DashboardManager = dashboardMgr;
            evidenceSrv.DashboardSettingsFolder = configSettings.UserRoamingDataFolder;
            evidenceSrv.AFSettingsFolder = configSettings.DataRootFolder;
            evidenceSrv.RetryFolder = configSettings.RetryFolder;
            evidenceSrv.RetryTransmitOnError = false;
            evidenceSrv.FailFolder = configSettings.FailFolder;
            evidenceSrv.WatchFolder = configSettings.SpoolFolder;
            evidenceSrv.UserId = userid;
            evidenceSrv.Password = configSettings.Password;

            //retry - watches retry folder, no retry folder, different retry times
            retryEvidenceSrv = new EvidenceTransmitService();
            retryEvidenceSrv.DashboardManager = dashboardMgr;
            retryEvidenceSrv.DashboardSettingsFolder = configSettings.UserRoamingDataFolder;
            retryEvidenceSrv.AFSettingsFolder = configSettings.DataRootFolder;
            retryEvidenceSrv.RetryFolder = null;
            retryEvidenceSrv.RetryTransmitOnError = true;  //assume files in retry folder can always retry on errors
            retryEvidenceSrv.MaxRetryAttemptsPerFile = Properties.Settings.Default.MaxRetryAttemptsPerFile;
            retryEvidenceSrv.FailFolder = configSettings.FailFolder;
            retryEvidenceSrv.WatchFolder = configSettings.RetryFolder;
            retryEvidenceSrv.UserId = userid;
            retryEvidenceSrv.Password = configSettings.Password;

            //log file services
            logFileSrv = new LogFileTransmitService();
            logFileSrv.DashboardSettingsFolder = configSettings.UserRoamingDataFolder;
            logFileSrv.AFSettingsFolder = configSettings.DataRootFolder;
            logFileSrv.WatchFolder = configSettings.SpoolFolder; //no other settings, immediately uploads files right out of spool folder
            logFileSrv.Cocode = configSettings.Cocode;

            //download folder settings
            downloadSrv = new DownloadSettingsService();
            downloadSrv.UserId = userid;
            downloadSrv.Password = configSettings.Password;
            downloadSrv.Cocode = configSettings.Cocode;
            downloadSrv.SettingsPath = configSettings.DataRootFolder;

            //dashboard Purge Service
            dashboardPurgeSrv = new DashboardPurgeService();
            dashboardPurgeSrv.DashboardManager = dashboardMgr;
            dashboardPurgeSrv.DataFolder = configSettings.UserRoamingDataFolder;
        }

        /// <summary>
        /// Setup of retry timer params
        /// </summary>
        private Dictionary<int, RetryConfig> retryIntervalSetup()
        {
            //app.config retry params: Transmit.L{n}.retryInterval and Transmit.L{n}.retryAttempts

            int level = 1;
            string key = null;
            Dictionary<int, RetryConfig> retryScheme = new Dictionary<int, RetryConfig>();
            key = "Transmit.L" + level + ".retryInterval";
            do
            {
                RetryConfig retryConfigLevel = new RetryConfig();
                retryConfigLevel.Interval = getAppSettingsInt(key, 180000);
                retryConfigLevel.Attempts = getAppSettingsInt("Transmit.L" + level + ".retryAttempts", 10);
                if (retryConfigLevel.Attempts <= 0)
                {
                    //don't keep re-trying to retry.  pass along all files after one try
                    retryConfigLevel.Attempts = 1;
                }
                retryScheme.Add(level, retryConfigLevel);
                key = "Transmit.L" + (++level) + ".retryInterval";
            } while (ConfigurationManager.AppSettings[key] != null);
            return retryScheme;
        }

        /// <summary>
        /// Total the days,  returns in milliseconds
        /// </summary>
        /// <param name="retryScheme"></param>
        private int calcTotalRetryTime(Dictionary<int, RetryConfig> retryScheme)
        {
            int totalTime = 0;
            int maxAttemptsPerFile = Properties.Settings.Default.MaxRetryAttemptsPerFile;

            if (retryScheme != null)
            {
                List<int> timeIntervals = new List<int>(maxAttemptsPerFile);
                while (timeIntervals.Count < maxAttemptsPerFile)
                {
                    int level = 1;
                    RetryConfig retryConfigLevel;
                    while (retryScheme.TryGetValue(level, out retryConfigLevel))
                    {
                        for (int i = 0; i < retryConfigLevel.Attempts; i++)
                        {
                            timeIntervals.Add(retryConfigLevel.Interval);
                        }
                        level++;
                    }
                }
                log.Debug("timeIntervals.count before trimming = " + timeIntervals.Count);

                //add total retry time of files that will exceed the max file retry attempts
                var timeIntervalsToCount = timeIntervals.GetRange(0, maxAttemptsPerFile);
                foreach (int time in timeIntervalsToCount)
                {
                    totalTime += time;
                }

                //calculate total days and minutes
                log.Info("Total retry time in days = " + (totalTime / (1000.0 * 60.0 * 60.0 * 24.0)));
                log.Debug("Total retry time in mins = " + (totalTime / (1000.0 * 60.0)));
            }
            return totalTime;
        }

        private int getInterval(int interval, int defaultInterval)
        {
            if (interval == 0 || interval > int.MaxValue)
                return defaultInterval;

            return interval;
        }

        // Return the Integer equivalent of a config string. Return the default if string is empty, null, or any kind of parse error.
        private int getAppSettingsInt(string key, int defaultValue)
        {
            string number = ConfigurationManager.AppSettings[key];
            try
            {
                return Int32.Parse(number);
            }
            catch (System.Exception e)
            {
                log.Error(String.Format("App.config error reading key {0}, using default value {1}", key, defaultValue), e);
                return defaultValue;
            }
        }

        /// <summary>
        /// Setup timers events and autoresets
        /// </summary>
        private void timerSetup()
        {
            if (mainFolderWatcherTimer == null)
            {
                mainFolderWatcherTimer = new System.Timers.Timer();
                mainFolderWatcherTimer.Elapsed += mainFolderWatcherTimer_Elapsed;
                mainFolderWatcherTimer.AutoReset = true;
            }

            if (retryFolderWatcherTimer == null)
            {
                retryFolderWatcherTimer = new System.Timers.Timer();
                retryFolderWatcherTimer.Elapsed += retryFolderWatcherTimer_Elapsed;
                retryFolderWatcherTimer.AutoReset = true;
            }

            if (downloadSettingsTimer == null)
            {
                downloadSettingsTimer = new System.Timers.Timer();
                downloadSettingsTimer.Elapsed += downloadTimer_Elapsed;
                downloadSettingsTimer.AutoReset = true;
            }

            if (dashboardPurgeTimer == null)
            {
                dashboardPurgeTimer = new System.Timers.Timer();
                dashboardPurgeTimer.Elapsed += dashboardPurgeTimer_Elapsed;
                dashboardPurgeTimer.AutoReset = true;
            }

            if (startServiceTimer == null)
            {
                startServiceTimer = new System.Timers.Timer();
                startServiceTimer.Elapsed += startServiceTimer_Elapsed;
                startServiceTimer.AutoReset = true;
            }            
        }

        public bool PendingTransmitCheck()
        {
            bool result = false;
            if (!Directory.Exists(configSettings.SpoolFolder))
            {
                return false;
            }
            else
            {
                var transmitNowCount = FileUtil.GetFilesByWildcard(configSettings.SpoolFolder, "*.xml").Count;
                if (transmitNowCount > 0)
                {
                    result = true;
                }
                else
                {
                    var transmitRetryCount = FileUtil.GetFilesByWildcard(configSettings.RetryFolder, "*.xml").Count;
                    if (transmitRetryCount > 0)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
    }
}
