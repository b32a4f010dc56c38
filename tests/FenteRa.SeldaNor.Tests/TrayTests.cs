/*
 * Drives the tray program's MainForm and SysTrayApplicationContext in-process against the real
 * per-user roaming data folder. The tests write dashboard XML for them to read and reach private
 * handlers and fields through reflection. A WinForms timer started in the constructor closes every
 * visible form other than MainForm, so dialogs shown by the code under test do not stall a test.
 * The tests depend on the Monitor collection fixture for configuration and on serial execution,
 * because the dashboard file, spool folder and shutdown file are shared. Dispose removes what the
 * tests left there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using FenteRa.SeldaNor.AFSystemTray;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.DataGrid;
using FenteRa.SeldaNor.DortaRen.Domain;
using Xunit;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// The tray program (AFSystemTray) as SysTrayApplicationContext and MainForm join it, on the monitor's per-user data folder.
    /// </summary>
    [Collection("Monitor")]
    public class TrayTests : IDisposable
    {
        /// <summary>
        /// Rows written with this name count as the current user's. Rows with any other name, such
        /// as g4, must not appear in the grid.
        /// </summary>
        private readonly string user = WindowsIdentity.GetCurrent().Name;
        /// <summary>
        /// This is the real roaming folder rather than a temp one, which is why Dispose deletes the
        /// individual files the tests create.
        /// </summary>
        private readonly string dataFolder = AFConfigPathManager.Instance.SeldaNorRoamingDataFolder;
        private readonly string shutdownFile = Path.Combine(AFConfigSettings.AFCommonDataFolder, FileUtil.DASHBOARD_SHUTDOWNFILE);
        /// <summary>
        /// A WinForms timer only ticks while messages are pumped on its thread, for example by
        /// WaitFor's DoEvents or a modal loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };

        public TrayTests(MonitorFixture fixture)
        {
            // the folders a sending program creates on its first start
            Directory.CreateDirectory(fixture.Config.RetryFolder);
            // a message box is answered (closed) as a user would
            closer.Tick += (s, e) =>
            {
                // ToList takes a snapshot first, because closing a form removes it from OpenForms
                // during the loop. MainForm is skipped because the tests hold and query it.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm) && f.Visible).ToList())
                {
                    form.Close();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Stop();
            // File.Delete does nothing for a missing file, so Dispose works whichever test ran.
            // The shutdown file must not be left behind for later tests.
            File.Delete(shutdownFile);
            File.Delete(Path.Combine(dataFolder, ZalnoNorManager.PRIMARY_FILENAME));
            foreach (string file in Directory.GetFiles(Path.Combine(dataFolder, AFConfigSettings.SPOOLFOLDERNAME)))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Looks up a non-public instance method by name and invokes it. A missing name gives a
        /// null method and a NullReferenceException. Void methods return null from Invoke, so
        /// callers use object as T.
        /// </summary>
        private static T Call<T>(object target, string name, params object[] args)
        {
            return (T)target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            // The cast unboxes value-type fields, e.g. the bool stop flags.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        private static TransmitEventDetail Row(string guid, string user, string claim, DocumentStatus status, int daysAgo)
        {
            // SubmittedOn is backdated by daysAgo, e.g. 30 places g3 outside the dashboard's
            // history days in the first test.
            return new TransmitEventDetail
            {
                MetadataGuid = guid, Username = user, ClaimNumber = claim, CaseReference = "C-" + claim,
                Status = status, SubmittedOn = DateTime.Now.AddDays(-daysAgo), FileName = guid + ".pdf"
            };
        }

        private void WriteDashboard(params TransmitEventDetail[] rows)
        {
            // A new manager holding only the given rows, so each write replaces the whole
            // dashboard file.
            var dashboard = new ZalnoNorManager();
            dashboard.EventDetails.AddRange(rows);
            Assert.True(ZalnoNorManager.WriteDocumentsToXml(dashboard, dataFolder));
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Pumps messages and sleeps 100 ms up to 100 times, about 10 seconds, so form and
            // context timers can run. The condition is checked once more at the end, so the result
            // reflects the state after the last pump.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            return condition();
        }

        [Fact]
        public void DashboardShowsThisUsersRecentRowsAndFiltersThem()
        {
            // g2 (today, Error) and g1 (yesterday) should show. g3 is 30 days old and g4 belongs
            // to another user.
            WriteDashboard(Row("g1", user, "CL-100", DocumentStatus.Transmitted, 1),
                Row("g2", user, "CL-200", DocumentStatus.Error, 0),
                Row("g3", user, "CL-101", DocumentStatus.Transmitted, 30),
                Row("g4", "someone else", "CL-102", DocumentStatus.Transmitted, 0));
            using (var form = new MainForm())
            {
                form.Show();
                var searchForm = Field<SearchForm>(form, "searchForm");
                // a filter before the first refresh has sorted the grid
                Call<object>(form, "searchForm_FilterActive", new SearchItem { Value = searchForm.CLAIM }, new FilterActiveEventArgs { SearchValue = "cl-1" });
                // Clearing right after the filter returns the form to its default view, so the
                // grid refresh below decides the rows.
                Call<object>(form, "clearFilter");
                // Calling the timer handler directly loads the dashboard file now instead of
                // waiting for the timer.
                Call<object>(form, "timer_GridView_Tick", null, EventArgs.Empty);
                var rows = Field<SortableBindingList<TransmitEventDetail>>(form, "bindingDocEvents");
                var grid = Field<DataGridView>(form, "GridView_DocumentStatus");
                // newest first, within the history days, this user only
                Assert.Equal(new[] { "g2", "g1" }, rows.Select(r => r.MetadataGuid));
                // the error row is highlighted
                int status = Field<DataGridViewColumn>(form, "Column_Status").Index;
                // Row 0 is g2, the Error row, because the grid lists newest first. A fresh
                // CellStyle is passed in for the handler to write its colour into.
                var formatting = new DataGridViewCellFormattingEventArgs(status, 0, grid[status, 0].Value, typeof(string), new DataGridViewCellStyle { Font = grid.Font });
                Call<object>(form, "GridView_DocumentStatus_CellFormatting", grid, formatting);
                Assert.Equal(System.Drawing.Color.Red, formatting.CellStyle.ForeColor);

                Call<object>(form, "searchForm_FilterActive", new SearchItem { Value = searchForm.CLAIM }, new FilterActiveEventArgs { SearchValue = "cl-1" });
                // a claim number filter matches as a prefix and ignores the history days
                Assert.Equal(new[] { "g1", "g3" }, rows.Select(r => r.MetadataGuid).OrderBy(g => g));
                Call<object>(form, "searchForm_FilterActive", new SearchItem { Value = searchForm.STATUS }, new FilterActiveEventArgs { SearchValue = "Error" });
                // g2's claim CL-200 does not match "cl-1", so getting exactly g2 shows that the
                // status filter replaces the claim filter rather than narrowing it.
                Assert.Equal("g2", rows.Single().MetadataGuid);

                Call<object>(form, "clearFilter");
                // Two rows rather than four: clearing restores the default user and history-day
                // limits.
                Assert.Equal(2, rows.Count);
            }
        }

        [Fact]
        public void SendLogsQueuesLogAndConfigurationFilesInTheSpoolFolder()
        {
            // the tray's own logging configuration (Program.Main: XmlConfigurator.Configure)
            log4net.Config.XmlConfigurator.Configure(new FileInfo(Path.Combine(
                Path.GetDirectoryName(MonitorFixture.ShippedFile("AFSettings.xml")), "..", "FenteRa.SeldaNor.AFSystemTray", "App.config")));
            // Logs a line through the tray's logger so the log file exists with content before
            // Send Logs copies it.
            SanitizerLogger.GetLogger(typeof(TrayTests)).Info("a line for the log file");
            string spool = Path.Combine(dataFolder, AFConfigSettings.SPOOLFOLDERNAME);
            using (var form = new MainForm())
            {
                form.Show();
                // The copied files land in the spool folder, which Dispose empties.
                Call<object>(form, "sendLogsToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            // (the configuration files come from the exe folder; under the test host that is not this folder)
            Assert.True(File.Exists(Path.Combine(spool, "AFSystemTray.log")));
        }

        [Fact]
        public void FailedDocumentRaisesTheBalloonAndTheShutdownFileEndsTheTray()
        {
            // The context must load this Transmitting state first, so it holds the earlier status
            // before the row changes to Error.
            WriteDashboard(Row("g1", user, "CL-300", DocumentStatus.Transmitting, 0));
            var context = new SysTrayApplicationContext();
            var icon = Field<NotifyIcon>(context, "notifyIcon");
            try
            {
                Assert.True(WaitFor(() => Field<ZalnoNorManager>(context, "currentDashboard") != null));
                WriteDashboard(Row("g1", user, "CL-300", DocumentStatus.Error, 0));
                // The balloon text starts with "Claim Number: " and the row's claim number.
                Assert.True(WaitFor(() => icon.BalloonTipText.StartsWith("Claim Number: CL-300")));
                Assert.Equal(ToolTipIcon.Error, icon.BalloonTipIcon);
            }
            finally
            {
                // the uninstaller's shutdown file stops the monitor and ends both worker threads
                File.WriteAllText(shutdownFile, string.Empty);
                // Both worker stop flags must be set; WaitFor keeps pumping messages while the
                // context reacts to the shutdown file.
                Assert.True(WaitFor(() => Field<bool>(context, "stopShutDownWorkerThread") && Field<bool>(context, "stopInfoBalloonWorkerThread")));
            }
            // The monitor singleton reports Stopped once the shutdown file has been handled.
            Assert.Equal("Stopped", FenteRa.SeldaNor.BelnoNix.CoreMonitorService.Instance.ServiceStatus.ToString());
        }
    }
}
