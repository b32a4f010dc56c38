/*
 * Shows the current Windows user's submitted documents in a read-only grid, with the host's OS,
 * product, .NET and service status above it. The constructor binds the grid to a single
 * SortableBindingList through a BindingSource and resolves the data folder. Load starts two UI
 * timers: one refreshes the service status, and the other rereads the dashboard XML and refills
 * the list only when its serialized form has changed. Search filters, clear-filter and refresh all
 * refill that same list and then reapply the grid's sort. Menu items start or stop the monitor
 * service, raise ShowAlertsChanged, and copy log and config files into the spool folder under the
 * data folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using log4net.Appender;
using FenteRa.SeldaNor.BelnoNix;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.DataGrid;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls;

namespace FenteRa.SeldaNor.AFSystemTray
{
    /// <summary>
    /// Dashboard window that polls the dashboard XML and the service status on two UI timers and
    /// shows only the current Windows user's documents.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Static, so every MainForm instance writes to the same logger.
        /// </summary>
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(MainForm));
        
        /// <summary>
        /// Holds the last dashboard read that differed from the one held before. It starts as an
        /// empty ZalnoNorManager, so the first tick has a non-null value to serialize and count.
        /// Filters and clear-filter read from this field, not from disk.
        /// </summary>
        ZalnoNorManager dashboardMgr;
        readonly SortableBindingList<TransmitEventDetail> bindingDocEvents;

        /// <summary>
        /// Set once in the constructor. It is used both as the folder the dashboard is read from
        /// and as the root of the spool destination for sent logs.
        /// </summary>
        readonly string dataFolder;
        /// <summary>
        /// Length of the history window, in days, from the DashboardHistoryDays setting. Refresh
        /// and clear-filter apply it; status, case and claim filters do not.
        /// </summary>
        readonly int days;
        /// <summary>
        /// The Windows identity name of the process user. Rows are kept only when their Username
        /// equals it under ==, so the comparison is case-sensitive.
        /// </summary>
        readonly string username;
        /// <summary>
        /// One instance is reused for the form's whole life and shown without ShowDialog.
        /// FormClosed disposes it.
        /// </summary>
        readonly SearchForm searchForm;
        /// <summary>
        /// Reused for every About click and disposed in FormClosed.
        /// </summary>
        readonly AboutForm aboutForm;
        /// <summary>
        /// Stays null until the first error cell is formatted. After that, the same bold font is
        /// reused for every error cell.
        /// </summary>
        Font errorFont;

        #region --- events ---

        /// <summary>
        /// Carries the new checked state of the Show Alerts menu item to subscribers.
        /// </summary>
        public delegate void ShowAlertsChangedEventHandler(object sender, ShowAlertsChangedEventArgs e);
        /// <summary>
        /// The empty default handler lets the event be raised without a null check.
        /// </summary>
        public event ShowAlertsChangedEventHandler ShowAlertsChanged = delegate { };

        #endregion --- events ---

        #region --- constructor ---

        /// <summary>
        /// InitializeComponent must run first, because every later step reads or configures the
        /// designer fields it creates.
        /// </summary>
        public MainForm()
        {
            log.Info("MainForm constructor...");
            InitializeComponent();
            this.username = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

            // Alerts start checked, so the first click on the menu item raises ShowAlertsChanged
            // with false.
            this.alertToolStripMenuItem.Checked = true;

            // Filter requests arrive through FilterActive and cancel requests through
            // FilterCancel. Both handlers replace the grid list's contents.
            this.searchForm = new SearchForm();
            this.searchForm.FilterActive += new SearchForm.FilterActiveEventHandler(searchForm_FilterActive);
            this.searchForm.FilterCancel += new EventHandler(searchForm_ClearFilter);

            this.aboutForm = new AboutForm();

            // Both links are kept out of the tab order.
            this.linkLabel_SendLogs.TabStop = false;
            this.linkLabel_ClearFilter.TabStop = false;
            this.linkLabel_ClearFilter.Visible = false;

            // With auto-generation off, only the designer columns appear, each bound through its
            // DataPropertyName; other public properties of TransmitEventDetail are not shown.
            this.GridView_DocumentStatus.AutoGenerateColumns = false;
            this.dashboardMgr = new ZalnoNorManager();
            // The grid binds through a BindingSource to this list. Refreshes and filters replace
            // its contents in place rather than swapping the list.
            this.bindingDocEvents = new SortableBindingList<TransmitEventDetail>();

            var source = new BindingSource();

            source.DataSource = this.bindingDocEvents;
            this.GridView_DocumentStatus.DataSource = source;

            // A non-blank PathToDataFolder setting overrides the roaming data folder. This folder
            // is both where the dashboard XML is read from and the root of the log spool.
            this.dataFolder = Properties.Settings.Default.PathToDataFolder;

            if (string.IsNullOrWhiteSpace(dataFolder))
            {
                this.dataFolder = AFConfigPathManager.Instance.SeldaNorRoamingDataFolder;
            }
            
            log.Debug("AF Data folder " + this.dataFolder);

            // Computed once here; the label does not change while the form is open.
            this.label_SeldaNorVersion.Text = getSeldaNorVersion();

            // Runs the full registry walk only to produce this log line. The walk can run again a
            // few lines below when the 4.5+ lookup is blank.
            log.Debug(".NET less than 4.0: " + getDotNetVersionLessThan40());
            
            // Prefers the 4.5+ release lookup and uses the older enumeration only when that comes
            // back blank.
            string dotNetVersion = getDotNetVersionGreaterThan40();
            
            if (string.IsNullOrWhiteSpace(dotNetVersion))
            {
                dotNetVersion = getDotNetVersionLessThan40();
            }
            
            this.label_DotNetVersion.Text = dotNetVersion;

            // Read before Load starts the timers, so the first refresh already has the window
            // length.
            this.days = Properties.Settings.Default.DashboardHistoryDays;
        }

        #endregion --- constructor ---

        #region --- MainForm_Load ---

        private void MainForm_Load(object sender, EventArgs e)
        {
            log.Info("MainForm_Load...");
            // The WMI query runs on the UI thread during Load, so a slow query delays the first
            // display of the window.
            this.label_OSVersion.Text = getOSFriendlyName();
            this.label_AFCServiceStatus.Text = getSeldaNorServiceStatus();
            // Uses the designer interval of 3000 ms; each tick restarts the timer itself.
            this.timer_AFCServiceCheck.Start();
            
            // The first tick fires after 200 ms; timer_GridView_Tick then switches to the
            // GridRefreshInterval setting for every later tick.
            this.timer_GridView.Interval = 200; //quick at first to help UI response for first dashboard refresh 
            this.timer_GridView.Start();

            // Shares this window's icon so the About dialog shows the same image.
            aboutForm.Icon = this.Icon;
            
            // Width is pinned by using the designer width as both minimum and maximum. Height may
            // grow from its initial value up to the primary screen's height.
            this.MinimumSize = new Size(this.Width, this.Height);
            this.MaximumSize = new System.Drawing.Size(this.Width, Screen.PrimaryScreen.Bounds.Height);
        }

        #endregion --- MainForm_Load ---

        #region --- MainForm_FormClosing ---

        /// <summary>
        /// Stopping both timers here means no new tick begins while the form is closing.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Debug("MainForm_FormClosing..." + e.CloseReason.ToString());

            timer_AFCServiceCheck.Stop();
            timer_GridView.Stop();
        }

        #endregion --- MainForm_FormClosing ---

        #region --- MainForm_FormClosed ---

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Debug("MainForm_FormClosed... in MainForm");

            // The search and about forms are created in the constructor and are not in
            // `components`, so they are disposed here explicitly.
            this.searchForm.Dispose();
            this.aboutForm.Dispose();
        }

        #endregion --- MainForm_FormClosed ---

        #region --- MainForm_Shown ---

        /// <summary>
        /// Runs once, on the form's first display.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            log.Debug("MainForm_Shown...");
            
            // The designer sets TopMost so the window first appears above other windows. Clearing
            // it once shown lets other windows cover it afterwards.
            TopMost = false;
            this.BringToFront();
        }

        #endregion --- MainForm_Shown ---

        #region --- WndProc ---

        /// <summary>
        /// Lets the base handler do the hit test first, then rewrites the result so the window can
        /// only be resized vertically.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The base call runs first so that m.Result already holds the default hit-test code
            // before it is rewritten below.
            base.WndProc(ref m);

            // Left and right edges report as caption, so dragging them moves the window instead of
            // resizing it. Corners collapse to top or bottom. Together with the equal minimum and
            // maximum width set in MainForm_Load, the width stays fixed.
            if (m.Msg == WM_NCHITTEST)
            {
                var hitArea = (HitTest)m.Result.ToInt32();

                // For example, the base handler reports Right (11) at the right border, and this
                // rewrites it to Caption (2).
                if (hitArea == HitTest.Left || hitArea == HitTest.Right)
                {
                    m.Result = new IntPtr((int)HitTest.Caption);
                }
                if (hitArea == HitTest.TopLeft || hitArea == HitTest.TopRight)
                {
                    m.Result = new IntPtr((int)HitTest.Top);
                }
                if (hitArea == HitTest.BottomLeft || hitArea == HitTest.BottomRight)
                {
                    m.Result = new IntPtr((int)HitTest.Bottom);
                }
            }
        }

        #endregion --- WndProc ---

        #region --- System information ---

        #region --- getSeldaNorServiceStatus ---

        /// <summary>
        /// Has no catch, so an exception from the monitor reaches the caller. In the status tick,
        /// the finally block still restarts the timer.
        /// </summary>
        private string getSeldaNorServiceStatus()
        {
            return CoreMonitorService.Instance.ServiceStatus.ToString();
        }

        #endregion --- getSeldaNorServiceStatus ---

        #region --- getOSFriendlyName ---

        /// <summary>
        /// Queries WMI for the OS caption, takes the first result, and appends the .NET-reported
        /// service pack string.
        /// </summary>
        private string getOSFriendlyName()
        {
             try
             {
                 // FirstOrDefault yields null when the query returns no objects; the next line
                 // turns that into an empty string.
                 object managementObject = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem").Get().OfType<ManagementObject>().Select(x => x.GetPropertyValue("Caption")).FirstOrDefault();
                 string osName = (managementObject != null) ? managementObject.ToString() : string.Empty;
                 string servicePack = Environment.OSVersion.ServicePack ?? string.Empty;

                 // The service pack string is appended directly with no separator. A blank or
                 // failed WMI caption yields "Unknown".
                 return (!string.IsNullOrWhiteSpace(osName)) ? osName + servicePack : "Unknown";
             }
             catch (Exception e)
             {
                 log.Error("Error trying to get the OS version", e);
                 return "Unknown";
             }
        }

        #endregion --- getOSFriendlyName ---

        #region --- getSeldaNorVersion ---

        /// <summary>
        /// Reads the version of the assembly that defines MainFormControl and shows only Major,
        /// Minor and Build. The revision number is dropped.
        /// </summary>
        private string getSeldaNorVersion()
        {
            try
            {
                Version version = typeof(MainFormControl).Assembly.GetName().Version;
                // The build number is zero-padded to three digits. For example, version 2.1.5
                // displays as "2.1.005".
                return version.Major.ToString() + "." +  version.Minor.ToString() + "." + string.Format("{0:000}", version.Build);
            }
            catch (Exception e)
            {
                log.Error("Error trying to get the SeldaNor version", e);
                return "Unknown";
            }
        }

        #endregion --- getSeldaNorVersion ---

        #region --- getDotNetVersionLessThan40 ---

        /// <summary>
        /// Returns an empty string when no v* key sets a value.
        /// </summary>
        private string getDotNetVersionLessThan40()
        {
            // .NET versions which are less than 4.0 are all located here 
            string dotNetVer = string.Empty;

            // Walks every v* key under NDP. Later keys overwrite dotNetVer, so the result is the
            // last matching key in the registry's enumeration order, not necessarily the highest
            // version.
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default))
            using (var ndpKey = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                // Uses the default registry view, which for a 64-bit process is the 64-bit hive.
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    // The "v" prefix skips non-version subkeys.
                    if (versionKeyName.StartsWith("v"))
                    {
                        using RegistryKey dotNetKey = ndpKey.OpenSubKey(versionKeyName);

                        // Version is read as a string. SP and Install below go through ToString,
                        // so a DWORD such as 1 becomes "1".
                        string dotNetVersion = (string)dotNetKey.GetValue("Version", string.Empty);
                        string servicePack = dotNetKey.GetValue("SP", string.Empty).ToString();
                        string install = dotNetKey.GetValue("Install", string.Empty).ToString();

                        // A key with no Install value is still reported, by its key name alone,
                        // such as "v2.0.50727".
                        if (install == string.Empty)
                        {
                            log.Debug("No service pack found: " + versionKeyName + "  " + dotNetVersion);
                            dotNetVer = versionKeyName;
                        }
                        else
                        {
                            // Example: key v3.5 with Install = 1 and SP = 1 gives "v3.5 SP1". With
                            // Install = 1 and no SP, nothing is recorded at this level; any other
                            // Install value also records nothing.
                            if (servicePack != string.Empty && install == "1")
                            {
                                log.Debug("Service pack found: " + versionKeyName + " " + dotNetVersion + " SP" + servicePack);
                                dotNetVer = versionKeyName + " SP" + servicePack;
                            }
                        }

                        // Keys without their own Version value keep their data in edition subkeys,
                        // such as Client or Full. Those are reported as "<key> <subkey> Edition",
                        // with " SP<n>" added when a service pack is set.
                        if (dotNetVersion == string.Empty)
                        {
                            // Each subkey overwrites dotNetVer, so the last qualifying subkey in
                            // enumeration order wins.
                            foreach (string subKeyName in dotNetKey.GetSubKeyNames())
                            {
                                using RegistryKey keySubKeyName = dotNetKey.OpenSubKey(subKeyName);

                                dotNetVersion = (string)keySubKeyName.GetValue("Version", String.Empty);

                                // servicePack is replaced only when the subkey has its own
                                // Version. Otherwise the value left from the parent or an earlier
                                // subkey is kept.
                                if (dotNetVersion != string.Empty)
                                {
                                    servicePack = keySubKeyName.GetValue("SP", String.Empty).ToString();
                                }
                                install = keySubKeyName.GetValue("Install", String.Empty).ToString();

                                if (install == String.Empty)
                                { 
                                    log.Debug("Install key empty: " + versionKeyName + " " + dotNetVersion);
                                    dotNetVer = versionKeyName;
                                }
                                else
                                { 
                                    if (servicePack != string.Empty && install == "1")
                                    {
                                        log.Debug("--Service not empty: " + subKeyName + " " + dotNetVersion + " SP" + servicePack);
                                        // Example: key v4 with subkey Full, Install = 1 and SP = 2
                                        // gives "v4 Full Edition SP2".
                                        dotNetVer = versionKeyName + " " + subKeyName + " Edition SP" + servicePack;
                                    }
                                    else 
                                    {
                                        if (install == "1")
                                        {
                                            log.Debug("--Service pack empty: " + subKeyName + "  " + dotNetVersion);
                                            // Example: key v4 with subkey Client, Install = 1 and
                                            // no service pack gives "v4 Client Edition".
                                            dotNetVer = versionKeyName + " " + subKeyName + " Edition";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return dotNetVer;
        }

        #endregion --- getDotNetVersionLessThan40 ---

        #region --- getDotNetVersionGreaterThan40 ---

        /// <summary>
        /// Reads the Release DWORD under NDP\v4\Full and maps it to a version label through
        /// checkFor45DotVersion.
        /// </summary>
        private string getDotNetVersionGreaterThan40()
        {
            // Checking the version using >= enables forward compatibility.
            string output = string.Empty;

            // Reads the 32-bit registry view. If the key is missing, ndpKey is null, the GetValue
            // call throws inside the try, and the method returns an empty string.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey ndpKey = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
            {
                try
                {
                    // A missing Release value converts to 0, which matches nothing below, so the
                    // result is an empty string and the caller falls back to the pre-4.0 lookup.
                    int releaseKey = Convert.ToInt32(ndpKey.GetValue("Release"));
                    // A null from the threshold check is turned into an empty string, which the
                    // constructor treats as "look up the older versions".
                    output = checkFor45DotVersion(releaseKey) ?? string.Empty;
                    return output;
                }
                catch (Exception)
                {
                    return output;
                }
            }
        }

        /// <summary>
        /// The order of these checks matters: each is the lowest release of its version, so they
        /// run from the newest down, and a release that differs between Windows versions still
        /// meets its own threshold. A key below every threshold returns null.
        /// </summary>
        private string checkFor45DotVersion(int releaseKey)
        {
            // Example: a release of 461814 fails this check, then passes the next one at 461808,
            // so it returns "4.7.2".
            if (releaseKey >= 528040)
            {
                return "4.8 or later";
            }
            if (releaseKey >= 461808)
            {
                return "4.7.2";
            }
            if (releaseKey >= 461308)
            {
                return "4.7.1";
            }
            if (releaseKey >= 460798)
            {
                return "4.7";
            }
            if (releaseKey >= 394802)
            {
                return "4.6.2";
            }
            if (releaseKey >= 394254)
            {
                return "4.6.1";
            }
            if (releaseKey >= 393295)
            {
                return "4.6";
            }
            if (releaseKey >= 379893)
            {
                return "4.5.2 Full Edition";
            }
            if (releaseKey >= 378675)
            {
                return "4.5.1 Full Edition";
            }
            // Boundaries are inclusive: 378389 returns "4.5 Full Edition", while 378388 falls
            // through to null.
            if (releaseKey >= 378389)
            {
                return "4.5 Full Edition";
            }
            // No 4.5 or later release matched.
            return null;
        }

        #endregion --- getDotNetVersionGreaterThan40 ---

        #endregion --- System information ---

        #region --- Timers ---

        #region --- timer_AFCServiceCheck_Tick ---

        /// <summary>
        /// Refreshes only the status label; the menu items that start and stop the service are left
        /// enabled whatever the status.
        /// </summary>
        private void timer_AFCServiceCheck_Tick(object sender, EventArgs e)
        {
            log.Debug("timer_AFCServiceCheck_Tick ... ThreadID : " + Thread.CurrentThread.ManagedThreadId.ToString());
            // Stopped and restarted in finally so a slow or failing status call neither overlaps
            // the next tick nor stops the polling.
            timer_AFCServiceCheck.Stop();

            try
            {
                this.label_AFCServiceStatus.Text = getSeldaNorServiceStatus();
            }
            finally
            {
                timer_AFCServiceCheck.Start();
            }
        }

        #endregion --- timer_AFCServiceCheck_Tick ---

        #region --- timer_GridView_Tick ---
        
        /// <summary>
        /// Rereads the dashboard from dataFolder and rebuilds the grid list only when the content
        /// has changed.
        /// </summary>
        void timer_GridView_Tick(object sender, EventArgs e)
        {
            log.Debug("timer_GridView_Tick ... ThreadID : " + Thread.CurrentThread.ManagedThreadId.ToString());
            // The timer is stopped while reading so a slow read cannot stack ticks. The finally
            // block restarts it even after an exception, so polling never ends on a bad read.
            this.timer_GridView.Stop();

            try
            {
                // Exceptions from the read or the serialization below are caught further down,
                // logged, and leave the grid and dashboardMgr unchanged.
                ZalnoNorManager newDash = DashboardUtil.ReadDashboardDocsFromXml(dataFolder, 3);
                // Change detection compares the serialized XML of the freshly read dashboard with
                // the one currently held. When they are equal, the grid is left untouched, which
                // keeps selection and scroll position.
                string newDashXml = ZalnoNorManager.WriteDocumentsToXml(newDash);
                string currentDashXml = ZalnoNorManager.WriteDocumentsToXml(this.dashboardMgr);
                
                // A null read leaves everything as it was. Equality is plain string comparison, so
                // any difference in the serialized text, even ordering, counts as a change.
                if (newDash != null && currentDashXml != newDashXml)
                {
                    log.Info("Dashboard has changed - clear & update. Current count = " + this.dashboardMgr.EventDetails.Count.ToString());
                    // A refresh rebuilds the list from the unfiltered data, so any active search
                    // filter is dropped. The clear link stays visible but is disabled until a new
                    // filter is applied.
                    this.linkLabel_ClearFilter.Enabled = false;
                    this.bindingDocEvents.Clear();
                    
                    // Only rows for this user submitted within the last `days` days are shown. For
                    // example, with days = 7, an item submitted at 10:00 on the 1st is shown until
                    // 10:00 on the 8th. ToList snapshots the query before the binding list is
                    // changed.
                    foreach (var item in newDash.EventDetails.Where(o => o.SubmittedOn.AddDays(days) > DateTime.Now && o.Username == this.username).ToList())
                    {
                        this.bindingDocEvents.Add(item);
                    }

                    log.Debug(this.bindingDocEvents.Count.ToString() + " items shown on the dashboard");

                    // The first load sorts by submitted date, newest first. Later loads keep
                    // whatever column and direction the user chose.
                    if (this.GridView_DocumentStatus.SortedColumn == null)
                    {
                        log.Debug("sorting grid for the first time");
                        // Submitted date, newest first, is applied only while the grid has no
                        // sorted column.
                        sortGridByColumnDesc(this.Column_SubmittedDate.Index);
                    }
                    else
                    { 
                        reSortGridByColumn(this.GridView_DocumentStatus.SortedColumn.Index);
                    }

                    // The delta must be taken before dashboardMgr is replaced, because afterwards
                    // both counts would be the same.
                    var deltaCount = newDash.EventDetails.Count - this.dashboardMgr.EventDetails.Count;
                    this.dashboardMgr = newDash;

                    log.Info("Dashboard updated. New count = " + this.dashboardMgr.EventDetails.Count.ToString());

                    if (deltaCount > 0)
                    {
                        log.Info("---Created " + deltaCount.ToString() + " new dashboard items");
                    }
                    else if (deltaCount < 0)
                    {
                        log.Info("---Deleted " + Math.Abs(deltaCount).ToString() + " dashboard items");
                    }
                }
            }
            catch (Exception exp)
            {
                log.Error("Error trying to read dashboard XML", exp);
            }
            finally
            { 
                // The interval is set while the timer is stopped, so the next wait already uses
                // the setting, not the initial 200 ms.
                this.timer_GridView.Interval = Properties.Settings.Default.GridRefreshInterval;
                this.timer_GridView.Start();
            }
        }

        #endregion --- timer_GridView_Tick ---

        #endregion --- Timers ---

        #region --- GridView_DocumentStatus_CellFormatting ---

        /// <summary>
        /// Runs for each cell as it is painted. The RowIndex check skips the column header row,
        /// which has index -1.
        /// </summary>
        private void GridView_DocumentStatus_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == this.Column_Status.Index && e.RowIndex > -1)
            {
                // The displayed StatusFormatted text of an error row starts with the Error enum name.
                if (this.GridView_DocumentStatus[e.ColumnIndex, e.RowIndex].Value.ToString().StartsWith(DocumentStatus.Error.ToString()))
                {
                    log.Debug("Found cell with value Error, setting to RED: [" + e.ColumnIndex.ToString() + "," + e.RowIndex.ToString() + "]");

                    // Used only when errorFont is still null, so the cached bold font is based on
                    // the first error cell formatted.
                    Font currentFont = e.CellStyle.Font;
                    
                    e.CellStyle.ForeColor = Color.Red;
                    // A bold copy of the current cell font, built once and kept. SelectionForeColor
                    // keeps the text red while the row is selected.
                    e.CellStyle.Font = errorFont ??= new Font(currentFont, FontStyle.Bold);
                    e.CellStyle.SelectionForeColor = Color.Red;
                }
            }
        }

        #endregion --- GridView_DocumentStatus_CellFormatting ---

        #region --- GridView_DocumentStatus_ColumnHeaderMouseClick ---

        /// <summary>
        /// The File Name column is also NotSortable in the designer. The check here compares column
        /// names, so header clicks on it never reach the sort code.
        /// </summary>
        private void GridView_DocumentStatus_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // squash all attempts at sorting the Filename column...
            if (this.GridView_DocumentStatus.Columns[e.ColumnIndex].Name != this.Column_FileName.Name)
            {
                sortGridByColumn(e.ColumnIndex);
            }
        }
        
        /// <summary>
        /// Cycles the sort for a header click. For example, the first click on Status sorts
        /// ascending, a second click sorts descending, and a third sorts ascending again, because
        /// only Ascending on the same column flips to Descending.
        /// </summary>
        private void sortGridByColumn(int columnIndex)
        {
            log.Debug("sortGridByColumn, sort column = " + this.GridView_DocumentStatus.Columns[columnIndex].Name);
            var newColumn = this.GridView_DocumentStatus.Columns[columnIndex];
            var oldColumn = this.GridView_DocumentStatus.SortedColumn;
            ListSortDirection sortOrder;

            if (oldColumn != null) //so we have a previous sort
            {
                log.Debug("oldcolumn != null so we have a previous sort, oldColumn.Name = " + oldColumn.Name);
                // A second click on a column sorted ascending flips it to descending. Any other
                // click sorts ascending and clears the old column's glyph.
                if (oldColumn == newColumn && this.GridView_DocumentStatus.SortOrder == SortOrder.Ascending) //last sort was ascending on same column
                {
                    log.Debug("oldColumn == newColumn and previous sort was ascending");
                    sortOrder = ListSortDirection.Descending;
                }
                else //need to sort asc on new column
                {
                    log.Debug("oldcolumn != newColumn -OR- SortOrder was Descending");
                    sortOrder = ListSortDirection.Ascending;
                    oldColumn.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                }
            }
            else
            {
                log.Debug("oldColumn == null so grid not sorted, sort data ascending");
                sortOrder = ListSortDirection.Ascending;
            }

            //Sort the data and update the glyph
            this.GridView_DocumentStatus.Sort(newColumn, sortOrder);
            newColumn.HeaderCell.SortGlyphDirection = sortOrder == System.ComponentModel.ListSortDirection.Ascending ? System.Windows.Forms.SortOrder.Ascending : System.Windows.Forms.SortOrder.Descending;
        }

        #endregion --- GridView_DocumentStatus_ColumnHeaderMouseClick ---
        
        #region --- reSortGridByColumn ---

        /// <summary>
        /// Does not change any glyph. The column and direction are the ones already shown, so the
        /// arrow stays correct.
        /// </summary>
        private void reSortGridByColumn(int columnIndex)
        {
            log.Debug("reSortGridByColumn, sort column = " + this.GridView_DocumentStatus.Columns[columnIndex].Name);
            var newColumn = this.GridView_DocumentStatus.Columns[columnIndex];

            // Reapplies the current column and direction after the list is refilled. Any state
            // other than Ascending is treated as Descending.
            ListSortDirection sortOrder = this.GridView_DocumentStatus.SortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending; 

            // sort data
            this.GridView_DocumentStatus.Sort(newColumn, sortOrder);
        }

        #endregion --- reSortGridByColumn ---

        #region --- sortGridByColumnDesc ---

        /// <summary>
        /// Always sorts descending and moves the glyph from any previously sorted column to this
        /// one.
        /// </summary>
        private void sortGridByColumnDesc(int columnIndex)
        {
            var oldColumn = this.GridView_DocumentStatus.SortedColumn;
            var newColumn = this.GridView_DocumentStatus.Columns[columnIndex];

            // sort data and update glyph
            this.GridView_DocumentStatus.Sort(newColumn, ListSortDirection.Descending);

            if (oldColumn != null)
            {
                oldColumn.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None; 
            }
            newColumn.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
        }

        #endregion --- sortGridByColumnDesc ---

        #region --- searchForm_FilterActive ---

        /// <summary>
        /// Filters the dashboard already held, not a fresh read, and always restricts the rows to
        /// the current user.
        /// </summary>
        private void searchForm_FilterActive(object sender, FilterActiveEventArgs e)
        {
            var item = sender as SearchItem;
            log.Debug("searchForm_FilterActive fired..." + item.Value + ", searchvalue = " + e.SearchValue);

            List<TransmitEventDetail> filteredItems = null;

            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            // The sender is the search item the user chose. Its Value picks the field: status,
            // case reference, or, for any other value, claim number.
            if (item.Value == this.searchForm.STATUS)
            {
                // Status must equal the enum name exactly. Case and claim numbers match as
                // case-insensitive prefixes in the current culture. No day window is applied here,
                // unlike a refresh.
                filteredItems = this.dashboardMgr.EventDetails.Where(o => o.Status.ToString() == e.SearchValue && o.Username == this.username).ToList();
            }
            else if (item.Value == this.searchForm.CASEID)
            {
                // The true argument makes the prefix match ignore case; for example, "ab" matches
                // "AB-123".
                filteredItems = this.dashboardMgr.EventDetails.Where(o => o.CaseReference.StartsWith(e.SearchValue, true, ci) && o.Username == this.username).ToList();
            }
            else
            {
                filteredItems = this.dashboardMgr.EventDetails.Where(o => o.ClaimNumber.StartsWith(e.SearchValue, true, ci) && o.Username == this.username).ToList();
            }

            // The list is refilled in place, so the grid's BindingSource stays attached to the
            // same object.
            this.bindingDocEvents.Clear();
                    
            foreach (var detail in filteredItems)
            { 
                this.bindingDocEvents.Add(detail);
            }

            log.Debug(this.bindingDocEvents.Count.ToString() + " items shown on the dashboard");

            // Before the first refresh that loads data has sorted the grid, this makes that first
            // sort: submitted date, newest first.
            if (this.GridView_DocumentStatus.SortedColumn == null)
                sortGridByColumnDesc(this.Column_SubmittedDate.Index);
            else
                reSortGridByColumn(this.GridView_DocumentStatus.SortedColumn.Index);

            // The link is hidden until the first filter is applied. From then on it stays visible,
            // and only its Enabled state changes.
            this.linkLabel_ClearFilter.Visible = true;
            this.linkLabel_ClearFilter.Enabled = true;
        }

        #endregion --- searchForm_FilterActive ---

        #region --- searchForm_ClearFilter ---

        /// <summary>
        /// Both the search form's cancel and the link on this form lead to the same reset.
        /// </summary>
        private void searchForm_ClearFilter(object sender, EventArgs e)
        {
            clearFilter();
        }

        private void linkLabel_ClearFilter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            clearFilter();
        }

        /// <summary>
        /// Disables the clear link without hiding it, in the same way a refresh does.
        /// </summary>
        private void clearFilter()
        {
            this.linkLabel_ClearFilter.Enabled = false;
            this.bindingDocEvents.Clear();

            // Restores the same user and day window that a refresh uses, but from the dashboard
            // already held rather than a new read.
            foreach (var item in this.dashboardMgr.EventDetails.Where(o => o.SubmittedOn.AddDays(days) > DateTime.Now && o.Username == this.username).ToList())
            {
                this.bindingDocEvents.Add(item);
            }

            if (this.GridView_DocumentStatus.SortedColumn == null)
                sortGridByColumnDesc(this.Column_SubmittedDate.Index);
            else
                reSortGridByColumn(this.GridView_DocumentStatus.SortedColumn.Index);
        }

        #endregion --- searchForm_ClearFilter ---

        #region --- linkLabel_SendLogs_LinkClicked ---

        /// <summary>
        /// Shares the menu item's path, so the link and the menu are disabled together while the
        /// copy runs.
        /// </summary>
        private void linkLabel_SendLogs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            sendLogsToolStripMenuItem_Click(sender, EventArgs.Empty);
        }

        #endregion --- linkLabel_SendLogs_LinkClicked ---

        #region --- sendLogsToolStripMenuItem_Click ---

        /// <summary>
        /// Both controls are re-enabled whether the copy succeeded or failed.
        /// </summary>
        private void sendLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both send entry points stay disabled until the copy finishes. On success, the 2 s
            // sleep blocks the UI thread and keeps them disabled a little longer.
            this.linkLabel_SendLogs.Enabled = false;
            this.sendLogsToolStripMenuItem.Enabled = false;

            if (sendLogs())
            {
                Thread.Sleep(2000);
            }

            this.linkLabel_SendLogs.Enabled = true;
            this.sendLogsToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Returns true only after every collected file has been copied; the first failed copy ends
        /// the loop and returns false. Files copied before the failure remain in the spool folder.
        /// </summary>
        private bool sendLogs()
        {
            log.Debug("linkLabel_SendLogs_LinkClicked...");
            log.Info("currrent windows username = " + this.username);

            // The log folder comes from the first FileAppender on the root logger. Without one,
            // nothing is copied.
            FileAppender fileAppender = ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root.Appenders.OfType<FileAppender>().FirstOrDefault();

            if (fileAppender == null)
            {
                log.Error("Could not get the root appender for log path lookup, appender is null.");
                MessageBox.Show("Error getting log file path", "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
                return false;
            }

            //get list of log and configuration files and copy them to the spool folder for upload
            string logFile = fileAppender.File;
            string currentExeFolder = AppDomain.CurrentDomain.BaseDirectory;

            try
            {
                // BaseDirectory ends with a separator, so GetDirectoryName returns the folder
                // itself. For example, C:\App\ becomes C:\App, and the separator is then added
                // back.
                var currentExeParentDir = Path.GetDirectoryName(currentExeFolder);
                var currentExeFilePath = currentExeParentDir + Path.DirectorySeparatorChar.ToString();
                log.Debug("Send Logs: Current EXE folder = " + currentExeFilePath);
                
                // Example: a log file at C:\Data\Logs\app.log gives the folder C:\Data\Logs\ with
                // the trailing separator restored.
                var logParentDir = Path.GetDirectoryName(logFile);
                var logFolder = logParentDir + Path.DirectorySeparatorChar.ToString();
                log.Info("Send Logs: Full path to get logs : " + logFolder);

                // Collects current *.log and rotated *.1 files from the log folder, plus *.config
                // and *.properties from the exe folder.
                List<string> collectionLogFiles = FileUtil.GetFilesByWildcard(logFolder, "*.log");
                List<string> collectionOldLogFiles = FileUtil.GetFilesByWildcard(logFolder, "*.1");
                List<string> collectionConfigFiles = FileUtil.GetFilesByWildcard(currentExeFilePath, "*.config");
                List<string> collectionPropertiesFiles = FileUtil.GetFilesByWildcard(currentExeFilePath, "*.properties");

                collectionLogFiles.AddRange(collectionOldLogFiles);
                collectionLogFiles.AddRange(collectionConfigFiles);
                collectionLogFiles.AddRange(collectionPropertiesFiles);

                log.Info("Number of log files found = " + collectionLogFiles.Count.ToString());

                foreach (string logFileName in collectionLogFiles)
                { 
                    // Every file goes flat into the spool folder and overwrites any same-named
                    // file there. Two sources with the same name leave only the one copied last.
                    string destFileName = Path.Combine(dataFolder, AFConfigSettings.SPOOLFOLDERNAME, Path.GetFileName(logFileName));

                    string sourceDir = Path.GetDirectoryName(logFileName);
                    log.Info("Copying file from '" + logFileName + "' to '" + destFileName + "'");
                    log.Info("Source Dir: '" + sourceDir + "' exists: " + Directory.Exists(sourceDir).ToString());
                    log.Info("Source File: '" + logFileName + "' exists: " + File.Exists(logFileName).ToString());
                    // Both paths pass through Sanitizer.SanitizeFileName before the copy, and the
                    // true argument allows an existing file to be overwritten.
                    File.Copy(Sanitizer.SanitizeFileName(logFileName), Sanitizer.SanitizeFileName(destFileName), true); 
                    log.Info("Copied file to '" + destFileName + "' success");
                }

                // Shown on the UI thread, so the 2 s pause in the caller starts only after the
                // user dismisses this box.
                MessageBox.Show("System log and configuration files are now queued and will be sent shortly to AF servers.", "Send System Logs and Configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }
            catch (Exception proError) //low level error
            {
                log.Error("Send Logs: Log file copy error", proError);
                MessageBox.Show("Error processing log files", "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        #endregion --- sendLogsToolStripMenuItem_Click ---

        #region --- MenuItem Clicks ---

        /// <summary>
        /// Close raises FormClosing and then FormClosed, which stop the timers and dispose the
        /// child forms.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Places the dialog at this window's client origin and shows it modally with this form as
        /// its owner.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            aboutForm.Location = this.PointToScreen(Point.Empty);
            aboutForm.ShowDialog(this);
        }

        /// <summary>
        /// Checking Visible keeps a second click from calling Show on a window that is already
        /// open; the open window keeps its position.
        /// </summary>
        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.searchForm.Visible)
            {
                // The search form opens at an offset from this window's client origin and is shown
                // only once at a time.
                this.searchForm.Location = this.PointToScreen(new Point(240, -30));
                this.searchForm.Show(this);
            }
        }

        private void alertsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item's checked state is the only record of the alert setting; this form
            // stores no other copy.
            this.alertToolStripMenuItem.Checked = !this.alertToolStripMenuItem.Checked;
            // Subscribers receive the new checked state, not the old one.
            ShowAlertsChanged(this, new ShowAlertsChangedEventArgs(this.alertToolStripMenuItem.Checked));
        }

        /// <summary>
        /// Start and Stop are called without catching exceptions; the status label shows the effect
        /// on the next status tick.
        /// </summary>
        private void startServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CoreMonitorService.Instance.Start();
        }

        /// <summary>
        /// Restart is simply Stop followed by Start on the same monitor instance.
        /// </summary>
        private void restartServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CoreMonitorService.Instance.Stop();
            CoreMonitorService.Instance.Start();
        }

        /// <summary>
        /// Stops the monitor through the same shared instance that the status timer reads.
        /// </summary>
        private void stopServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CoreMonitorService.Instance.Stop();
        }
        #endregion --- MenuItem Clicks ---

        #region --- Dispose ---

        /// <summary>
        /// components owns both timers and the tool tip, so disposing it stops and frees them.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            log.Trace("Dispose..." + disposing.ToString());
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion --- Dispose ---

        #region --- Windows Form Designer generated code ---
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panel_Top = new System.Windows.Forms.Panel();
            this.linkLabel_ClearFilter = new System.Windows.Forms.LinkLabel();
            this.linkLabel_SendLogs = new System.Windows.Forms.LinkLabel();
            this.label_SeldaNorVersion = new System.Windows.Forms.Label();
            this.label_OSVersion = new System.Windows.Forms.Label();
            this.label_AFCServiceStatus = new System.Windows.Forms.Label();
            this.label_AFCServiceCaption = new System.Windows.Forms.Label();
            this.label_DotNetVersion = new System.Windows.Forms.Label();
            this.label_DotNetCaption = new System.Windows.Forms.Label();
            this.label_SeldaNorCaption = new System.Windows.Forms.Label();
            this.label_OSCaption = new System.Windows.Forms.Label();
            this.panel_GridView = new System.Windows.Forms.Panel();
            this.GridView_DocumentStatus = new System.Windows.Forms.DataGridView();
            this.Column_ClaimNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_CaseId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_EvidenceTypes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_SubmittedDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer_AFCServiceCheck = new System.Windows.Forms.Timer(this.components);
            this.timer_GridView = new System.Windows.Forms.Timer(this.components);
            this.menuStrip_MainMenu = new System.Windows.Forms.MenuStrip();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip_Dashboard = new System.Windows.Forms.ToolTip(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_GridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView_DocumentStatus)).BeginInit();
            this.menuStrip_MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.BackColor = System.Drawing.Color.LightGray;
            this.panel_Top.Controls.Add(this.linkLabel_ClearFilter);
            this.panel_Top.Controls.Add(this.linkLabel_SendLogs);
            this.panel_Top.Controls.Add(this.label_SeldaNorVersion);
            this.panel_Top.Controls.Add(this.label_OSVersion);
            this.panel_Top.Controls.Add(this.label_AFCServiceStatus);
            this.panel_Top.Controls.Add(this.label_AFCServiceCaption);
            this.panel_Top.Controls.Add(this.label_DotNetVersion);
            this.panel_Top.Controls.Add(this.label_DotNetCaption);
            this.panel_Top.Controls.Add(this.label_SeldaNorCaption);
            this.panel_Top.Controls.Add(this.label_OSCaption);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 24);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(1140, 88);
            this.panel_Top.TabIndex = 1;
            // 
            // linkLabel_ClearFilter
            // 
            this.linkLabel_ClearFilter.AutoSize = true;
            this.linkLabel_ClearFilter.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_ClearFilter.Location = new System.Drawing.Point(1006, 49);
            this.linkLabel_ClearFilter.Name = "linkLabel_ClearFilter";
            this.linkLabel_ClearFilter.Size = new System.Drawing.Size(116, 16);
            this.linkLabel_ClearFilter.TabIndex = 9;
            this.linkLabel_ClearFilter.TabStop = true;
            this.linkLabel_ClearFilter.Text = "Clear Search Filter";
            this.linkLabel_ClearFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_ClearFilter_LinkClicked);
            // 
            // linkLabel_SendLogs
            // 
            this.linkLabel_SendLogs.AutoSize = true;
            this.linkLabel_SendLogs.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_SendLogs.Location =  new System.Drawing.Point(1006, 18);
            this.linkLabel_SendLogs.Name = "linkLabel_SendLogs";
            this.linkLabel_SendLogs.Size = new System.Drawing.Size(119, 16);
            this.linkLabel_SendLogs.TabIndex = 8;
            this.linkLabel_SendLogs.TabStop = true;
            this.linkLabel_SendLogs.Text = "Send System Logs";
            this.toolTip_Dashboard.SetToolTip(this.linkLabel_SendLogs, "Upload SeldaNor log files and configuration to the AF servers");
            this.linkLabel_SendLogs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_SendLogs_LinkClicked);
            // 
            // label_SeldaNorVersion
            // 
            this.label_SeldaNorVersion.AutoSize = true;
            this.label_SeldaNorVersion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SeldaNorVersion.Location = new System.Drawing.Point(123, 49);
            this.label_SeldaNorVersion.Name = "label_SeldaNorVersion";
            this.label_SeldaNorVersion.Size = new System.Drawing.Size(113, 16);
            this.label_SeldaNorVersion.TabIndex = 3;
            this.label_SeldaNorVersion.Text = "[SeldaNor Version]";
            // 
            // label_OSVersion
            // 
            this.label_OSVersion.AutoSize = true;
            this.label_OSVersion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_OSVersion.Location = new System.Drawing.Point(133, 18);
            this.label_OSVersion.Name = "label_OSVersion";
            this.label_OSVersion.Size = new System.Drawing.Size(82, 16);
            this.label_OSVersion.TabIndex = 1;
            this.label_OSVersion.Text = "[OS Version]";
            // 
            // label_AFCServiceStatus
            // 
            this.label_AFCServiceStatus.AutoSize = true;
            this.label_AFCServiceStatus.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AFCServiceStatus.Location = new System.Drawing.Point(769, 49);
            this.label_AFCServiceStatus.Name = "label_AFCServiceStatus";
            this.label_AFCServiceStatus.Size = new System.Drawing.Size(130, 16);
            this.label_AFCServiceStatus.TabIndex = 7;
            this.label_AFCServiceStatus.Text = "[AFC Service Status]";
            // 
            // label_AFCServiceCaption
            // 
            this.label_AFCServiceCaption.AutoSize = true;
            this.label_AFCServiceCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AFCServiceCaption.Location = new System.Drawing.Point(619, 49);
            this.label_AFCServiceCaption.Name = "label_AFCServiceCaption";
            this.label_AFCServiceCaption.Size = new System.Drawing.Size(154, 16);
            this.label_AFCServiceCaption.TabIndex = 6;
            this.label_AFCServiceCaption.Text = "SeldaNor Service Status :";
            // 
            // label_DotNetVersion
            // 
            this.label_DotNetVersion.AutoSize = true;
            this.label_DotNetVersion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_DotNetVersion.Location = new System.Drawing.Point(708, 18);
            this.label_DotNetVersion.Name = "label_DotNetVersion";
            this.label_DotNetVersion.Size = new System.Drawing.Size(92, 16);
            this.label_DotNetVersion.TabIndex = 5;
            this.label_DotNetVersion.Text = "[.NET Version]";
            // 
            // label_DotNetCaption
            // 
            this.label_DotNetCaption.AutoSize = true;
            this.label_DotNetCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_DotNetCaption.Location = new System.Drawing.Point(619, 18);
            this.label_DotNetCaption.Name = "label_DotNetCaption";
            this.label_DotNetCaption.Size = new System.Drawing.Size(92, 16);
            this.label_DotNetCaption.TabIndex = 4;
            this.label_DotNetCaption.Text = ".NET Version :";
            // 
            // label_SeldaNorCaption
            // 
            this.label_SeldaNorCaption.AutoSize = true;
            this.label_SeldaNorCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SeldaNorCaption.Location = new System.Drawing.Point(15, 49);
            this.label_SeldaNorCaption.Name = "label_SeldaNorCaption";
            this.label_SeldaNorCaption.Size = new System.Drawing.Size(113, 16);
            this.label_SeldaNorCaption.TabIndex = 2;
            this.label_SeldaNorCaption.Text = "SeldaNor Version :";
            // 
            // label_OSCaption
            // 
            this.label_OSCaption.AutoSize = true;
            this.label_OSCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_OSCaption.Location = new System.Drawing.Point(15, 18);
            this.label_OSCaption.Name = "label_OSCaption";
            this.label_OSCaption.Size = new System.Drawing.Size(121, 16);
            this.label_OSCaption.TabIndex = 0;
            this.label_OSCaption.Text = "Operating System :";
            // 
            // panel_GridView
            // 
            this.panel_GridView.BackColor = System.Drawing.Color.White;
            this.panel_GridView.Controls.Add(this.GridView_DocumentStatus);
            this.panel_GridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_GridView.Location = new System.Drawing.Point(0, 112);
            this.panel_GridView.Name = "panel_GridView";
            this.panel_GridView.Size = new System.Drawing.Size(1140, 351);
            this.panel_GridView.TabIndex = 1;
            // 
            // GridView_DocumentStatus
            // 
            this.GridView_DocumentStatus.AllowUserToAddRows = false;
            this.GridView_DocumentStatus.AllowUserToDeleteRows = false;
            this.GridView_DocumentStatus.AllowUserToResizeRows = false;
            this.GridView_DocumentStatus.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(102)))), ((int)(((byte)(50)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridView_DocumentStatus.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GridView_DocumentStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView_DocumentStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_ClaimNumber,
            this.Column_CaseId,
            this.Column_EvidenceTypes,
            this.Column_FileName,
            this.Column_Status,
            this.Column_SubmittedDate});
            this.GridView_DocumentStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView_DocumentStatus.EnableHeadersVisualStyles = false;
            this.GridView_DocumentStatus.Location = new System.Drawing.Point(0, 0);
            this.GridView_DocumentStatus.MultiSelect = false;
            this.GridView_DocumentStatus.Name = "GridView_DocumentStatus";
            this.GridView_DocumentStatus.ReadOnly = true;
            this.GridView_DocumentStatus.RowHeadersVisible = false;
            this.GridView_DocumentStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GridView_DocumentStatus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridView_DocumentStatus.Size = new System.Drawing.Size(1140, 351);
            this.GridView_DocumentStatus.TabIndex = 0;
            this.GridView_DocumentStatus.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridView_DocumentStatus_CellFormatting);
            this.GridView_DocumentStatus.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridView_DocumentStatus_ColumnHeaderMouseClick); 
            // 
            // Column_ClaimNumber
            // 
            this.Column_ClaimNumber.DataPropertyName = "ClaimNumber";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Column_ClaimNumber.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column_ClaimNumber.HeaderText = "Claim Number";
            this.Column_ClaimNumber.Name = "Column_ClaimNumber";
            this.Column_ClaimNumber.ReadOnly = true;
            this.Column_ClaimNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_ClaimNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column_ClaimNumber.Width = 190;
            // 
            // Column_CaseId
            // 
            this.Column_CaseId.DataPropertyName = "CaseReference";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Column_CaseId.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column_CaseId.HeaderText = "Case Id";
            this.Column_CaseId.Name = "Column_CaseId";
            this.Column_CaseId.ReadOnly = true;
            this.Column_CaseId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_CaseId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column_CaseId.Width = 115;
            // 
            // Column_EvidenceTypes
            // 
            this.Column_EvidenceTypes.DataPropertyName = "EvidenceTypesFormatted";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Column_EvidenceTypes.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column_EvidenceTypes.HeaderText = "Evidence Type(s)";
            this.Column_EvidenceTypes.Name = "Column_EvidenceTypes";
            this.Column_EvidenceTypes.ReadOnly = true;
            this.Column_EvidenceTypes.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_EvidenceTypes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column_EvidenceTypes.Width = 240;
            // 
            // Column_FileName
            // 
            this.Column_FileName.DataPropertyName = "FileName";
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Column_FileName.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column_FileName.HeaderText = "File Name";
            this.Column_FileName.Name = "Column_FileName";
            this.Column_FileName.ReadOnly = true;
            this.Column_FileName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_FileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_FileName.Width = 319;
            // 
            // Column_Status
            // 
            this.Column_Status.DataPropertyName = "StatusFormatted";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Column_Status.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column_Status.HeaderText = "Status";
            this.Column_Status.MinimumWidth = 100;
            this.Column_Status.Name = "Column_Status";
            this.Column_Status.ReadOnly = true;
            this.Column_Status.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column_Status.Width = 120;
            // 
            // Column_SubmittedDate
            // 
            this.Column_SubmittedDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_SubmittedDate.DataPropertyName = "SubmittedOn";
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Column_SubmittedDate.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column_SubmittedDate.HeaderText = "Submitted On";
            this.Column_SubmittedDate.MinimumWidth = 100;
            this.Column_SubmittedDate.Name = "Column_SubmittedDate";
            this.Column_SubmittedDate.ReadOnly = true;
            this.Column_SubmittedDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_SubmittedDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // timer_AFCServiceCheck
            // 
            this.timer_AFCServiceCheck.Interval = 3000;
            this.timer_AFCServiceCheck.Tick += new System.EventHandler(this.timer_AFCServiceCheck_Tick);
            // 
            // timer_GridView
            // 
            this.timer_GridView.Interval = 5000;
            this.timer_GridView.Tick += new System.EventHandler(this.timer_GridView_Tick);
            // 
            // menuStrip_MainMenu
            // 
            this.menuStrip_MainMenu.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip_MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.serviceToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip_MainMenu.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_MainMenu.Name = "menuStrip_MainMenu";
            this.menuStrip_MainMenu.Size = new System.Drawing.Size(1140, 24);
            this.menuStrip_MainMenu.TabIndex = 0;
            this.menuStrip_MainMenu.Text = "MainMenu";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchToolStripMenuItem,
            this.alertToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.searchToolStripMenuItem.Text = "Filter Data";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // alertToolStripMenuItem
            // 
            this.alertToolStripMenuItem.Name = "alertToolStripMenuItem";
            this.alertToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.alertToolStripMenuItem.Text = "Show Alerts";
            this.alertToolStripMenuItem.Click += new System.EventHandler(this.alertsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // serviceToolStripMenuItem
            // 
            this.serviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startServiceToolStripMenuItem,
            this.restartServiceToolStripMenuItem,
            this.stopServiceToolStripMenuItem});
            this.serviceToolStripMenuItem.Name = "serviceToolStripMenuItem";
            this.serviceToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.serviceToolStripMenuItem.Text = "Service";
            // 
            // startServiceToolStripMenuItem
            // 
            this.startServiceToolStripMenuItem.Name = "startServiceToolStripMenuItem";
            this.startServiceToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.startServiceToolStripMenuItem.Text = "Start Service";
            this.startServiceToolStripMenuItem.Click += new System.EventHandler(this.startServiceToolStripMenuItem_Click);
            // 
            // restartServiceToolStripMenuItem
            // 
            this.restartServiceToolStripMenuItem.Name = "restartServiceToolStripMenuItem";
            this.restartServiceToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.restartServiceToolStripMenuItem.Text = "Restart Service";
            this.restartServiceToolStripMenuItem.Click += new System.EventHandler(this.restartServiceToolStripMenuItem_Click);
            // 
            // stopServiceToolStripMenuItem
            // 
            this.stopServiceToolStripMenuItem.Name = "stopServiceToolStripMenuItem";
            this.stopServiceToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.stopServiceToolStripMenuItem.Text = "Stop Service";
            this.stopServiceToolStripMenuItem.Click += new System.EventHandler(this.stopServiceToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendLogsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // sendLogsToolStripMenuItem
            // 
            this.sendLogsToolStripMenuItem.Name = "sendLogsToolStripMenuItem";
            this.sendLogsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.sendLogsToolStripMenuItem.Text = "Send System Logs";
            this.sendLogsToolStripMenuItem.Click += new System.EventHandler(this.sendLogsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.aboutToolStripMenuItem.Text = "About ZalnoNor";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1140, 463);
            this.Controls.Add(this.panel_GridView);
            this.Controls.Add(this.panel_Top);
            this.Controls.Add(this.menuStrip_MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip_MainMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "ZalnoNor - SeldaNor Dashboard";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_GridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView_DocumentStatus)).EndInit();
            this.menuStrip_MainMenu.ResumeLayout(false);
            this.menuStrip_MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Created in InitializeComponent and passed to both timers and the tool tip, which makes
        /// them disposed along with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Panel panel_GridView;
        private System.Windows.Forms.Label label_OSCaption;
        private System.Windows.Forms.Label label_SeldaNorCaption;
        private System.Windows.Forms.Label label_DotNetVersion;
        private System.Windows.Forms.Label label_DotNetCaption;
        private System.Windows.Forms.Label label_AFCServiceStatus;
        private System.Windows.Forms.Label label_AFCServiceCaption;
        /// <summary>
        /// The designer sets a 3000 ms interval; each tick stops the timer and restarts it in a
        /// finally block.
        /// </summary>
        private System.Windows.Forms.Timer timer_AFCServiceCheck;
        private System.Windows.Forms.Label label_OSVersion;
        private System.Windows.Forms.Label label_SeldaNorVersion;
        /// <summary>
        /// Read-only, with single full-row selection and no row headers. Its rows come from
        /// bindingDocEvents through a BindingSource.
        /// </summary>
        private System.Windows.Forms.DataGridView GridView_DocumentStatus;
        /// <summary>
        /// The designer interval of 5000 ms is replaced by 200 ms at Load, then by
        /// GridRefreshInterval after the first tick.
        /// </summary>
        private System.Windows.Forms.Timer timer_GridView;
        private System.Windows.Forms.LinkLabel linkLabel_SendLogs;
        private System.Windows.Forms.MenuStrip menuStrip_MainMenu;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alertToolStripMenuItem;
        /// <summary>
        /// Hidden until the first filter is applied, then only enabled or disabled.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkLabel_ClearFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ClaimNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_CaseId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_EvidenceTypes;
        /// <summary>
        /// Bound to FileName and the only column that cannot be sorted.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Status;
        /// <summary>
        /// Fills the remaining grid width and is the column used for the default newest-first sort.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_SubmittedDate;
        private System.Windows.Forms.ToolTip toolTip_Dashboard;
        private System.Windows.Forms.ToolStripMenuItem serviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restartServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopServiceToolStripMenuItem;
        #endregion

        #region --- Hit testing ---

        /// <summary>
        /// Standard Windows message for non-client hit testing. The HitTest values below are the
        /// matching Win32 result codes.
        /// </summary>
        private const int WM_NCHITTEST = 0x84;

        /// <summary>
        /// The values are cast directly from and to m.Result in WndProc, so each one must equal its
        /// Win32 hit-test code.
        /// </summary>
        enum HitTest
        {
            Caption = 2,
            Transparent = -1,
            Nowhere = 0,
            Client = 1,
            Left = 10,
            Right = 11,
            Top = 12,
            TopLeft = 13,
            TopRight = 14,
            Bottom = 15,
            BottomLeft = 16,
            BottomRight = 17,
            Border = 18
        }
        #endregion --- Hit testing ---
    }
}
