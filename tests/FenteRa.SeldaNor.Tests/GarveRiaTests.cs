/*
 * Tests start the scanning program's MainForm with a properties file in the current folder, the
 * way it is launched from the command line, and check what it shows and does. The constructor
 * makes sure server settings exist in the data root by downloading them through SettingsService
 * when the file is missing. It also removes the user and subrogation settings so each test starts
 * from defaults, writes the properties file, and moves the current folder to the install folder. A
 * timer running for the whole test answers every visible window other than the main form and
 * StatusForm: it checks "Photos" in SelectEvidenceTypesForm, accepts a list dialog after recording
 * its entries in sourcesListed, and closes anything else after recording its title in alerts.
 * Private static ScannerApi methods are called by reflection through CallScannerApi.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dynatrace.OpenKit.API;
using EvidenceHubStandIn;
using FenteRa.SeldaNor.Controls;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.OpenKit.NoOp;
using FenteRa.SeldaNor.DortaRen.WebServiceWrapper;
using FenteRa.SeldaNor.GarveRia;
using FenteRa.SeldaNor.GarveRia.Event;
using FenteRa.SeldaNor.GarveRia.Scanner;
using FenteRa.SeldaNor.GarveRia.Scanner.Dosadi;
using FenteRa.SeldaNor.GarveRiaStatus;
using Xunit;
using Timer = System.Windows.Forms.Timer;
using static FenteRa.SeldaNor.Tests.WinFormsUi;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// GarveRia as Program.Main joins it: MainForm with the properties file given on the command line (a bare
    /// name, started from the install folder), the EZTwain stand-in's virtual source, GarveRiaStatus and the
    /// evidence hub stand-in. Dialogs are answered by a timer.
    /// </summary>
    [Collection("WinForms")]
    public class GarveRiaTests : IDisposable
    {
        /// <summary>
        /// A bare name, resolved against the current folder that the constructor sets.
        /// </summary>
        private const string PROPS = "garveria_test.properties";
        /// <summary>
        /// The field is captured at construction, before the constructor changes the current
        /// folder, so Dispose can restore it.
        /// </summary>
        private readonly string oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// This is a Windows Forms timer, so it ticks only while this thread pumps messages, during
        /// Pump or a dialog's modal loop.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly List<string> alerts = new List<string>();
        private readonly List<string> sourcesListed = new List<string>();
        private MainForm form;

        public GarveRiaTests()
        {
            EvidenceHub.Start();
            var config = new AFConfigSettings(null);
            // The download happens only when the primary settings file is missing, so a file from
            // an earlier run is kept.
            if (!File.Exists(Path.Combine(config.DataRootFolder, AFSettingsManager.PRIMARY_FILENAME)))
            {
                AFSettingsManager downloaded;
                IAction action = new NoOpOpenKit().CreateSession().EnterAction("test");
                // The user, password and company code match those written to the properties file
                // below.
                new SettingsService("afuser", new NetworkCredential(string.Empty, "Secret#1").SecurePassword, "1001")
                    .CallWebService(out downloaded, action);
                Directory.CreateDirectory(config.DataRootFolder);
                AFSettingsManager.WriteAFSettingsToXml(downloaded, config.DataRootFolder);
            }
            // Deleting a missing file doesn't throw, so these lines just ensure neither settings
            // file survives from an earlier test.
            File.Delete(config.GetUserSettingsPath());
            File.Delete(config.GetSubroSettingsPath());
            // GarveRiaStatus.exe is started by a bare name, so the program runs from the install folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            File.WriteAllText(PROPS, "COCODE=1001\nUSERID=afuser\nPASSWORD=Secret#1\nPROXYMODE=NONE\nSUBROALERTNOCASE=true\nSUBROALERTONECASE=false\n");
            // The timer starts here, before MainForm exists, so that dialogs raised while the form
            // starts are also answered.
            timer.Tick += AnswerDialogs;
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            form?.Dispose();
            File.Delete(PROPS);
            Environment.CurrentDirectory = oldDirectory;
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            // The list is copied because accepting or closing a dialog changes
            // Application.OpenForms. Hidden forms and StatusForm are left alone.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && !(f is StatusForm)).ToList())
            {
                // A list box placed directly on the dialog marks the source-selection dialog.
                // Nested list boxes are not looked at.
                ListBox sources = dialog.Controls.OfType<ListBox>().FirstOrDefault();
                if (dialog is SelectEvidenceTypesForm)
                {
                    var list = Find<CheckedListBox>(dialog, "checkedListBox_EvidenceTypes");
                    // If "Photos" is missing the index is -1 and SetItemChecked throws. Both
                    // branches rely on the dialog having an AcceptButton.
                    list.SetItemChecked(list.Items.Cast<AFDocumentType>().ToList().FindIndex(o => o.DocumentDescription == "Photos"), true);
                    dialog.AcceptButton.PerformClick();
                }
                else if (sources != null)
                {
                    sourcesListed.AddRange(sources.Items.Cast<string>());
                    dialog.AcceptButton.PerformClick();
                }
                else
                {
                    alerts.Add(dialog.Text);
                    dialog.Close();
                }
            }
        }

        private MainFormControl OpenGarveRia()
        {
            // The form is kept in the field so that AnswerDialogs skips it and Dispose disposes
            // it.
            form = new MainForm(new[] { PROPS });
            form.Show();
            Pump();
            // The form must still be visible after start-up messages are pumped.
            Assert.True(form.Visible);
            return Find<MainFormControl>(form, "mainFormControl");
        }

        private static object CallScannerApi(string method, params object[] args)
        {
            // The methods are static, so they are invoked with a null target.
            return typeof(ScannerApi).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        [Fact]
        public void FormShowsVirtualScannerWithDuplexAndSelectScannerListsIt()
        {
            MainFormControl control = OpenGarveRia();
            ToolStripItemCollection status = control.GetStatusBar().Items;

            Assert.Equal("GarveRia - Scan Document", form.Text);
            Assert.Equal(ScannerStateType.Ok, ScannerApi.ScannerState);
            Assert.Equal(EZTwain.VIRTUAL_SOURCE, status["statusBar_LabelMiddle"].Text);
            Assert.Equal("Ready", status["statusBar_LabelLeft"].Text);
            Assert.True(control.SendDocumentEnabled);
            Assert.True(Find<RadioButton>(form, "radioButton_TwoSided").Enabled);

            ToolStripMenuItem settings = (ToolStripMenuItem)control.GetMenuStrip().Items["menuItem_Settings"];
            // The menu entry is taken by position. The shortcut assert confirms that it is the
            // select-scanner entry.
            ToolStripMenuItem selectScanner = (ToolStripMenuItem)settings.DropDownItems[0];
            Assert.Equal(Keys.Control | Keys.S, selectScanner.ShortcutKeys);
            // This opens the source list, which AnswerDialogs records and accepts.
            selectScanner.PerformClick();
            Pump();

            Assert.Equal(new[] { EZTwain.VIRTUAL_SOURCE }, sourcesListed);
            Assert.Equal(EZTwain.VIRTUAL_SOURCE, status["statusBar_LabelMiddle"].Text);
            Assert.Empty(alerts);
        }

        [Fact]
        public void RefusedAcquisitionEndsTheSendWithoutPdfOrMetadataAndCloseIsRefusedMeanwhile()
        {
            MainFormControl control = OpenGarveRia();
            string spool = new AFConfigSettings(PROPS).SpoolFolder;
            // The flag starts true so that the assert fails if the handler never runs.
            bool closedDuringScan = true;
            // Close on a shown modeless form disposes it, so IsDisposed reports whether the close
            // went through during the scan.
            ScanStartingEventHandler closeWhileScanning = (s, e) => { form.Close(); closedDuringScan = form.IsDisposed; };
            // ScanStarting is static, so the handler is removed in finally to keep it from
            // reaching other tests.
            ScannerApi.ScanStarting += closeWhileScanning;
            try
            {
                Find<RadioButton>(form, "radioButton_TwoSided").Checked = true;
                Find<Button>(control, "button_SubroSelectMultiple").PerformClick();
                Pump();
                Find<TextBox>(control, "textBox_ClaimNumber").Text = "SUB-1001-88";
                Find<Button>(control, "button_SubroSendDoc").PerformClick();
                Pump();
            }
            finally
            {
                ScannerApi.ScanStarting -= closeWhileScanning;
            }

            Assert.False(closedDuringScan);
            Assert.False(form.IsDisposed);
            // The failed scan raises exactly one dialog, titled "GarveRia - Scan Failed".
            Assert.Equal(new[] { "GarveRia - Scan Failed" }, alerts);
            Assert.Equal(EZTwain.EZTEC_NOT_REGISTERED, ScannerApi.LastTwainErrorCode);
            Assert.Contains("not registered", ScannerApi.LastScannerErrorText);
            // The expected text has the form "Ready, Previous Scan Failed (Error: " + code + ")".
            Assert.Equal("Ready, Previous Scan Failed (Error: " + EZTwain.EZTEC_NOT_REGISTERED + ")", control.GetStatusBar().Items["statusBar_LabelLeft"].Text);
            // Neither a PDF nor a metadata file may exist under the cocode_guid name of this send.
            Assert.False(File.Exists(spool + "1001_" + control.MetaDataGuid + ".pdf"));
            Assert.False(File.Exists(spool + "1001_" + control.MetaDataGuid + ".xml"));
            // a failed scan keeps the two-sided choice for the next try
            Assert.True(Find<RadioButton>(form, "radioButton_TwoSided").Checked);
        }

        [Fact]
        public void CancelInGarveRiaStatusIsSeenOnceByTheScanLoop()
        {
            // The second slot receives the out argument: reflection writes it back into this
            // array, and it is read on the next line.
            object[] args = { new Point(10, 20), IntPtr.Zero };
            Process status = (Process)CallScannerApi("showStatusWindow", args);
            IntPtr cancelEvent = (IntPtr)args[1];
            try
            {
                Assert.NotNull(status);
                // Before anything is clicked, no cancel is reported.
                Assert.False((bool)CallScannerApi("isScanCancelledByUser", cancelEvent));

                // Clicking Cancel on a StatusForm in this process is seen through cancelEvent.
                using (StatusForm statusForm = new StatusForm(null))
                {
                    statusForm.Show();
                    Find<Button>(statusForm, "button_Cancel").PerformClick();
                }

                Assert.True((bool)CallScannerApi("isScanCancelledByUser", cancelEvent));
                // A second check reports false, so each cancel is seen once and a later scan isn't
                // cancelled by the same click.
                Assert.False((bool)CallScannerApi("isScanCancelledByUser", cancelEvent));
            }
            finally
            {
                // Closing happens in finally so the status process and the event are released even
                // when an assert fails.
                CallScannerApi("closeStatusWindow", status, cancelEvent);
            }
        }
    }
}
