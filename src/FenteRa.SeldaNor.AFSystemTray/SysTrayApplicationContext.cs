using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Security.Principal;
using System.IO;

using FenteRa.SeldaNor.BelnoNix;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.AFSystemTray.Properties;
using FenteRa.SeldaNor.DortaRen.DataGrid;

namespace FenteRa.SeldaNor.AFSystemTray
{
	/// <summary>
	/// Runs the tray icon without a main form; the app lives until Application.Exit is called.
	/// </summary>
	public class SysTrayApplicationContext : ApplicationContext
	{
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(SysTrayApplicationContext));
        
		private readonly NotifyIcon notifyIcon;

		private MainForm zalnoNorForm;
		private bool showBalloonTip;
		private ZalnoNorManager currentDashboard;

        // threading
		private bool stopInfoBalloonWorkerThread;  //default is false
        private bool stopShutDownWorkerThread;  //default is false

        private readonly string dataFolder;

        private readonly string username;

        private readonly string commonDataFolder;

        // the UI thread, where the worker threads raise balloons and end the application
        private readonly SynchronizationContext uiContext = new WindowsFormsSynchronizationContext();
		
		public SysTrayApplicationContext()
		{

            log.Info("Calling Constructor of SysTrayApplicationContext");
            log.Info("Calling CoreMonitorService.Instance.Start() on Singleton Service");
            // The transfer service is started before any UI exists; the tray menu can later stop
            // or restart it.
            CoreMonitorService.Instance.Start();

            // default
            stopInfoBalloonWorkerThread = false;
            stopShutDownWorkerThread = false;

            // create notify icon
            notifyIcon = new NotifyIcon();
            notifyIcon.BalloonTipClicked += notifyIcon_BalloonTipClicked;
            showBalloonTip = true;
			notifyIcon.Text = "SeldaNor Dashboard";
			notifyIcon.Icon = Resources.ZalnoNor;
			notifyIcon.MouseDoubleClick += notifyIcon_MouseDoubleClick;

            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripMenuItem exitApplicationMenuItem = new ToolStripMenuItem();
            ToolStripMenuItem openDashboardMenuItem = new ToolStripMenuItem();
            ToolStripMenuItem startServiceMenuItem = new ToolStripMenuItem();
            ToolStripMenuItem restartServiceMenuItem = new ToolStripMenuItem();
            ToolStripMenuItem stopServiceMenuItem = new ToolStripMenuItem();

            menu.SuspendLayout();
            menu.Items.AddRange(new ToolStripItem[] { 
                openDashboardMenuItem,
                new ToolStripSeparator(), 
                startServiceMenuItem,
                restartServiceMenuItem,
                stopServiceMenuItem,
                new ToolStripSeparator(), 
                exitApplicationMenuItem});
            menu.Name = "TrayIconContextMenu";
            
            openDashboardMenuItem.Name = "OpenDashboardMenuItem";
            openDashboardMenuItem.Text = "Open Dashboard";
            openDashboardMenuItem.Font = new System.Drawing.Font(openDashboardMenuItem.Font, openDashboardMenuItem.Font.Style | System.Drawing.FontStyle.Bold);
            openDashboardMenuItem.Click += openDashboard_MenuClick;

            startServiceMenuItem.Name = "StartServiceMenuItem";
            startServiceMenuItem.Text = "Start Service";
            startServiceMenuItem.Click += delegate (object sender, EventArgs e) 
                { CoreMonitorService.Instance.Start(); };  //start service & begin monitoring folders

            restartServiceMenuItem.Name = "RestartServiceMenuItem";
            restartServiceMenuItem.Text = "Restart Service";
            restartServiceMenuItem.Click += delegate (object sender, EventArgs e) 
                { CoreMonitorService.Instance.Stop(); CoreMonitorService.Instance.Start(); };  //stop, then start service & begin monitoring folders

            stopServiceMenuItem.Name = "StopServiceMenuItem";
            stopServiceMenuItem.Text = "Stop Service";
            stopServiceMenuItem.Click += delegate (object sender, EventArgs e) 
                { CoreMonitorService.Instance.Stop(); };  //stop monitoring folders
            
            exitApplicationMenuItem.Name = "ExitMenuItem";
            exitApplicationMenuItem.Text = "Exit";
            exitApplicationMenuItem.Click += exitApplication_MenuClick;

            menu.ResumeLayout(false);
            notifyIcon.ContextMenuStrip = menu;

            // folder that holds the dashboard XML
            dataFolder = Settings.Default.PathToDataFolder;
            // use local path name
            if (string.IsNullOrWhiteSpace(dataFolder))
            {
                dataFolder = AFConfigPathManager.Instance.SeldaNorRoamingDataFolder;
            }

            commonDataFolder = AFConfigSettings.AFCommonDataFolder;

            log.Debug("AF data folder " + dataFolder);

            // set dashboard data
            currentDashboard = null;
            try
            {
                // A failed first read leaves currentDashboard null, and the worker thread keeps
                // retrying until a read succeeds.
                currentDashboard = DashboardUtil.ReadDashboardDocsFromXml(dataFolder, 5);
            }
            catch (Exception ex)
            {
                log.Error("Exception trying to read dashboard xml", ex);
            }

            username = WindowsIdentity.GetCurrent().Name;

			// create worker thread
			Thread worker = new Thread(new ThreadStart(InfoBalloon_WorkerThread));
			// The worker is a foreground thread, so the process keeps running until its stop flag
			// is set.
			worker.Start();

			notifyIcon.Visible = true;

			// show welcome message upon entry
			notifyIcon.BalloonTipTitle = "ZalnoNor Available";
			notifyIcon.BalloonTipText = "Double click the system tray icon to launch ZalnoNor";
			notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
			// The welcome balloon is shown before the worker changes the tip, though the loop can
			// overwrite text and icon at any time.
			notifyIcon.ShowBalloonTip(5000);

			// Set after the welcome tip so every later alert uses this title; the worker changes
			// only text and icon.
			notifyIcon.BalloonTipTitle = "Document Transmission Failed";

            // check for app shutdown on another thread
            Thread shutDown = new Thread(new ThreadStart(appShutDown_WorkerThread));
            // Also a foreground thread; it ends only when exitApplication sets its stop flag.
            shutDown.Start();

        }

		// polls the dashboard XML and raises a balloon for each new error or retry of this user
		private void InfoBalloon_WorkerThread()
		{
			log.Debug("infoBalloon_WorkerThread started... ThreadID : " + Thread.CurrentThread.ManagedThreadId);

			// The stop flag is a plain field written on another thread, so the loop may take an
			// extra pass before it sees the change.
			while (!stopInfoBalloonWorkerThread)
			{
				try
				{
					// display msg if new claim added 
					if (currentDashboard != null)
					{
						// check for updates 
						if (showBalloonTip == true)
						{
                            log.Trace("comparing current dashboard to dashboard xml on disk");

                            // check new dashboard (not currentDashboard) to look for new error or retry events
                            // modify view of dashboard in MainForm should pick it up on the next check if the event is no longer of status error or retry
                            ZalnoNorManager updatedDashboard = DashboardUtil.ReadDashboardDocsFromXml(dataFolder, 3);
							string updatedDashXml = ZalnoNorManager.WriteDocumentsToXml(updatedDashboard);
							string currentDashXml = ZalnoNorManager.WriteDocumentsToXml(currentDashboard);

							// have any documents been added/updated
                            if (updatedDashboard != null && updatedDashXml != currentDashXml)
							{
								log.Debug("dashboard change detected, check for new error/retry documents");

							    // check documents on the currentDashboard that are not same within updatedDashboard
							    var errorOrRetryEvents = updatedDashboard.EventDetails
							        .Where(o => o.Status == DocumentStatus.Retrying ||
							                    o.Status == DocumentStatus.Error)
							        .ToList();

							    foreach (var transDoc in errorOrRetryEvents)
							    {
							        // The lookup key concatenates case reference and metadata
							        // GUID; currentDashboard is indexed by the same concatenation.
							        string updatedDocRef = transDoc.CaseReference + transDoc.MetadataGuid;

							        // Alerts only for documents that are new or whose status
							        // changed, so an unchanged error is not shown again on each
							        // pass.
							        if (currentDashboard[updatedDocRef] == null ||
							            currentDashboard[updatedDocRef].Status != transDoc.Status)
							        {
							            log.Debug("dashboard entry not found (new one) or status changed to error/retry");

							            // not a match of doc id (new one) or status has changed
							            // event will display for each non matching user ID = only notify per user logged on
							            if (transDoc.Username == username)
							            {
							                notifyIcon.BalloonTipIcon = transDoc.Status == DocumentStatus.Retrying
							                                                ? ToolTipIcon.Warning
							                                                : ToolTipIcon.Error;
							                string msg = "Claim Number: " + transDoc.ClaimNumber + "\nSubmission Date: " +
							                             transDoc.SubmittedOn;
							                notifyIcon.BalloonTipText = msg;
							                uiContext.Post(o => notifyIcon.ShowBalloonTip(10000), null);
							                // A short pause between balloons so several alerts in
							                // one pass are not replaced at once.
							                Thread.Sleep(500);
							            }
							        }
							    }
							    // Replaced only after every alert is raised, so the next pass
							    // compares against this snapshot.
							    currentDashboard = updatedDashboard;
							}
						}
						else
						{
							// just keep in sync with what is on disk
							// this may not have much meaning if the user has been turning on/off alerts
							try
							{
								// With alerts off, the snapshot is still refreshed, so turning
								// alerts on later does not replay old errors.
								currentDashboard = DashboardUtil.ReadDashboardDocsFromXml(dataFolder, 5);
							}
							catch (Exception ex)
							{
								log.Error(ex.GetType().FullName + ", trying to keep currentDashboard up-to-date");
							}
						}
					}
					else
					{
						// first try to recover from NOT having a good dashboard 
						try
						{
							currentDashboard = DashboardUtil.ReadDashboardDocsFromXml(dataFolder, 5);
						}
						catch (Exception ex)
						{
							log.Error("Exception trying to read dashboard xml (on retry)", ex);
						}
					}
				}
				catch (Exception ex)
				{
					log.Error("Exception while processing AF system tray balloon message", ex);
				}
				finally
				{
					// Sleeping in finally keeps the roughly 1.1 second poll going even after an
					// exception.
					Thread.Sleep(1100); // n-ms delay
				}
			}
			log.Debug("infoBalloon_WorkerThread exiting...");
		}

        // monitor folder for AF dasboard shutdown file
        private void appShutDown_WorkerThread()
        {
            log.Debug("appShutDown_WorkerThread started... ThreadID : " + Thread.CurrentThread.ManagedThreadId);

            while (!stopShutDownWorkerThread)
            {
                //if the shutdown file exists
                //  1.  ignore any further dashboard checks
                //  2.  stop monitoring AF folders
                //  3.  kill dashboard

                if (FileUtil.IsFileAvailable(Path.Combine(commonDataFolder,FileUtil.DASHBOARD_SHUTDOWNFILE)))
                {
                    log.Info("Found dashboard shutdown file - must be uninstalling app");

                    // stop monitoring AF folders since app will be uninstalled
                    CoreMonitorService.Instance.Stop();

                    // stop dashboard exe , and worker threads in this method
                    uiContext.Send(o => exitApplication(), null);
                    // After a No at the exit prompt the file is still there: ask again after the
                    // same delay, not at once.
                    Thread.Sleep(1000);

                }
                else
                {
                    Thread.Sleep(1000); // 1-second delay
                }
            }
            log.Debug("appShutDown_WorkerThread exiting...");
        }

		/// <summary>
		/// show resume the app on double click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
            log.Debug("notifyIcon_MouseDoubleClick... opening dashboard");

		    // Only a left double click opens the dashboard; other buttons are logged and ignored.
		    if (e.Button == MouseButtons.Left)
		    {
		        openDashboard();
		    }
		}

        private void openDashboard_MenuClick(object sender, EventArgs e)
        {
            openDashboard();
        }

		private void exitApplication_MenuClick(object sender, EventArgs e)
		{
			exitApplication();
		}

        private void exitApplication()
        {
            // check for pending docs in AF CoreMonitorService
            bool yesExit = false;
            // Pending transmissions need a Yes to exit; with nothing pending, exit goes ahead with
            // no prompt.
            if (CoreMonitorService.Instance.PendingTransmitCheck())
            {
                DialogResult dr = MessageBox.Show("There are pending files for transmission to AF. Are you sure you wish to exit?", "Confirm Exit of AF Client",
                    MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes) yesExit = true;
            }
            else
            {
                // nothing pending, yes to exit
                yesExit = true;
            }

            if (yesExit)
            {
                // The icon is disposed first so it leaves the tray at once rather than lingering
                // until the mouse passes over it.
                notifyIconCleanup();
                stopInfoBalloonWorkerThread = true;
                stopShutDownWorkerThread = true;
                Application.Exit();
            }
        }


		/// <summary>
		/// when exiting the system tray app, dispose of the icon to remove it immediately
		/// </summary>
		private void notifyIconCleanup()
		{
			notifyIcon.Visible = false;
			notifyIcon.Dispose();
		}

		/// <summary>
		/// display the AF Dashboard
		/// </summary>
		private void openDashboard()
		{
			// Only one dashboard form exists at a time; dashBoardForm_Closed clears the field so
			// the next open creates a new one.
			if (zalnoNorForm == null)
			{
				log.Info("Dashboard form does not exist, create it");
				zalnoNorForm = new MainForm();

				zalnoNorForm.FormClosed += dashBoardForm_Closed;
				zalnoNorForm.ShowAlertsChanged += dashBoardForm_ShowAlertsChanged;

				zalnoNorForm.Show();
			}
			else
			{
				log.Info("Dashboard form created already, so Activate it");
				zalnoNorForm.Activate();
			}
		}

		/// <summary>
		/// resume the app when the balloon tip is clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
		{
		    log.Debug("notifyIcon_BalloonTipClicked...");

		    openDashboard();
		}

		private void dashBoardForm_ShowAlertsChanged(object sender, ShowAlertsChangedEventArgs e)
		{
			// Read by the balloon worker on its next pass; when false, the worker only refreshes
			// its snapshot.
			showBalloonTip = e.ShowAlerts;
		}

		private void dashBoardForm_Closed(object sender, FormClosedEventArgs e)
		{
			log.Debug("dashBoardForm_Closed... in SysTraAppContext");
			zalnoNorForm = null;  // so new instance is created 
		}
	}

}
