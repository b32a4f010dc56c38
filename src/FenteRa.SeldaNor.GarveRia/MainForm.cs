/*
 * A WinForms window that scans a paper document into a PDF in a spool folder, as one step of the
 * send workflow that the hosted mainFormControl runs. The constructors hook the control's Subro,
 * Olf and Trs document events to one shared set of handlers and subscribe to ScannerApi's progress
 * events. MainForm_Load reads the spool folder and cocode from the properties file, initializes
 * the scanner library, then builds the scanner menu item and status bar. For each document,
 * DocValidated creates a new guid, DocReady scans to a file named from that guid, and
 * DocProcessingEnd reports the outcome. The scanInProgress flag covers the blocking scan call so
 * the window cannot close during it.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.GarveRia.Scanner;
using FenteRa.SeldaNor.GarveRia.Event;

namespace FenteRa.SeldaNor.GarveRia
{
    public partial class MainForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(MainForm));

        /// <summary>
        /// Set only by the command-line constructor when no arguments arrive; MainForm_Load checks
        /// it and closes the form.
        /// </summary>
        private readonly bool initializationFailed;
        /// <summary>
        /// Both strips belong to mainFormControl; initStatusBar and initMenu look up their items by
        /// name.
        /// </summary>
        private readonly StatusStrip statusBar;                //status bar
        private readonly MenuStrip mainMenuStrip;              //menu bar

        /// <summary>
        /// Refreshed only in initStatusBar when the scanner state is Ok, and otherwise keeps its
        /// earlier value; updateScannerStatus copies it into the duplex radio button's Enabled
        /// state.
        /// </summary>
        private bool isDuplexSupported;        // duplex support
        private readonly string propFilePath;                   //path to props file
        /// <summary>
        /// DocReady joins this directly to the file name with no separator, so it must end with a
        /// path separator for the PDF to land inside the folder.
        /// </summary>
        private string spoolPath;                  //folder where scanned files save
        /// <summary>
        /// Empty until the first DocValidated; DocReady builds the file name from it, and
        /// DocProcessingEnd writes it to the log.
        /// </summary>
        private string guid;                       //meta-data guid of the current document
        private string companyCocode;              //the cocode for the file name
        /// <summary>
        /// True only while ScannerApi.ScanDocument runs inside DocReady; MainForm_FormClosing
        /// cancels the close while it is set.
        /// </summary>
        private bool scanInProgress;                 // Document Scanning

        /// <summary>
        /// Width cap in pixels for the scanner-name label; initStatusBar compares the measured text
        /// width against it.
        /// </summary>
        private static readonly int MAX_STATUSBAR_SCANNER_LABEL = 150;

        public MainForm()
        {
            InitializeComponent();
            this.initializationFailed = false;
            this.statusBar = mainFormControl.GetStatusBar();
            this.mainMenuStrip = mainFormControl.GetMenuStrip();
            this.isDuplexSupported = false;
            this.propFilePath = string.Empty;
            this.spoolPath = string.Empty;
            this.guid = string.Empty;
            this.companyCocode = string.Empty;
            scanInProgress = false;
            // One handler serves all three document families, so DocReady, DocValidated and
            // DocProcessingEnd may only rely on the shared argument types.
            mainFormControl.SubroDocumentReady += new SubroDocumentReadyEventHandler(DocReady);
            mainFormControl.OlfDocumentReady += new OlfDocumentReadyEventHandler(DocReady);
            mainFormControl.TrsDocumentReady += new TrsDocumentReadyEventHandler(DocReady);
            mainFormControl.SubroDocumentValidated += new SubroDocumentValidatedEventHandler(DocValidated);
            mainFormControl.OlfDocumentValidated += new OlfDocumentValidatedEventHandler(DocValidated);
            mainFormControl.TrsDocumentValidated += new TrsDocumentValidatedEventHandler(DocValidated);
            mainFormControl.SubroDocumentProcessingEnd += new SubroDocumentProcessingEndEventHandler(DocProcessingEnd);
            mainFormControl.OlfDocumentProcessingEnd += new OlfDocumentProcessingEndEventHandler(DocProcessingEnd);
            mainFormControl.TrsDocumentProcessingEnd += new TrsDocumentProcessingEndEventHandler(DocProcessingEnd);
            mainFormControl.DomainChanged += new DomainChangedEventHandler(DomainChanged);

            // These progress events fire while ScanDocument runs, and their handlers update the
            // left status-bar text page by page.
            ScannerApi.ScanStarting += new ScanStartingEventHandler(ScanStarting_EventHnd);
            ScannerApi.ScanAcquiring += new ScanAcquiringEventHandler(ScanAcquiring_EventHnd);
            ScannerApi.ScanAcquired += new ScanAcquiredEventHandler(ScanAcquired_EventHnd);
        }

        /// <summary>
        /// Only the first argument is used, as the properties file path; forward slashes become
        /// backslashes, so "C:/cfg/a.props" becomes "C:\cfg\a.props". With no arguments, an alert
        /// appears before the window shows and MainForm_Load then closes the form.
        /// </summary>
        public MainForm(string[] commandLineArgs) : this()
        {
            if (commandLineArgs != null && commandLineArgs.Length > 0)
            {
                propFilePath = commandLineArgs[0];
                if (propFilePath.Contains("/"))
                {
                    propFilePath = propFilePath.Replace("/", "\\");
                }
                mainFormControl.PathToPropertiesFile = propFilePath;
            }
            else
            {
                log.Error("GarveRia command line args are null or 0");
                string msg = "Command Line Parameter Error - Contact your local IT Administrator.\nCommand line parameters empty.";
                WinformUtil.ShowAlertMessageBox(mainFormControl.GetFormTitle("Configuration Error"), msg);
                initializationFailed = true;
            }
        }

        /// <summary>
        /// Closes at once when construction failed or the hosted control did not initialize.
        /// Properties load before the scanner library starts, and initMenu and updateScannerStatus
        /// run only after InitializeEZTwain.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (this.initializationFailed || !this.mainFormControl.Initialized)
            {
                this.Close();
                return;
            }
            log.Debug("GarveRia MainForm_Load...");

            mainFormControl.AboutBox.FormCaption = Properties.Resources.AboutBox_FormCaption;
            mainFormControl.AboutBox.Title1 = Properties.Resources.AboutBox_Title1;
            mainFormControl.AboutBox.Title2 = Properties.Resources.AboutBox_Title2;

            AFConfigSettings props = new AFConfigSettings(this.propFilePath);
            props.LoadProperties();
            mainFormControl.DocumentMetaDataPath = props.SpoolFolder;
            this.spoolPath = props.SpoolFolder;
            this.companyCocode = props.Cocode;

            string scannerName = Properties.Resources.MainFormTitle;
            Text = mainFormControl.GetFormTitle(scannerName);
            string codeName = Properties.Resources.EztwainKeyName;
            // int.Parse throws a FormatException if the resource is not an integer; nothing here
            // catches it.
            int keyCode = int.Parse(Properties.Resources.EztwainKeyCode);
            ScannerApi.InitializeEZTwain(scannerName, codeName, keyCode);

            initMenu();                // Menu Setup
            updateScannerStatus();     // Status Bar Setup
            log.Debug("GarveRia end MainForm_Load...");
        }

        /// <summary>
        /// Called on load and after a new source is picked: rebuilds the status bar, enables the
        /// send button only when the scanner state is Ok, and enables duplex only if the last Ok
        /// check reported support.
        /// </summary>
        private void updateScannerStatus()
        {
            initStatusBar();
            if (ScannerApi.ScannerState == ScannerStateType.Ok)
            {
                mainFormControl.SendDocumentEnabled = true;
            }
            else
            {
                mainFormControl.SendDocumentEnabled = false;
            }
            radioButton_TwoSided.Enabled = this.isDuplexSupported;
        }

        private void menuItem_SelectScanner_Click(object sender, EventArgs e)
        {
            // The status refresh runs only when the dialog returns true; Activate runs either way
            // to bring this window back to the front after the dialog.
            bool selectedSource = ScannerApi.DisplaySelectSouceDialog(this.Handle);
            if (selectedSource)
                this.updateScannerStatus();
            this.Activate();
        }

        /// <summary>
        /// Shows the default source's name in the middle label. If the label is missing, only the
        /// "Checking" text changes, and no alert or duplex check happens.
        /// </summary>
        private void initStatusBar()
        {
            ToolStripStatusLabel labelMiddle = (ToolStripStatusLabel)statusBar.Items["statusBar_LabelMiddle"];
            mainFormControl.SetStatusBarLeftText("Checking the Scanner...Please Wait!");
            if (labelMiddle != null)
            {
                string scannerName = ScannerApi.GetDefaultSource();

                using (System.Drawing.Graphics g = this.CreateGraphics())
                {
                    SizeF requiredSize = g.MeasureString(scannerName, labelMiddle.Font, 1000); 
                    int requiredWidth = (int)Math.Ceiling(requiredSize.Width); 
                    // Example: a name 180 px wide exceeds 150, so the label gets a fixed 150 px
                    // width and the full name goes in the tooltip; a 90 px name lets the label
                    // auto-size. An empty name measures 0 and also gets the fixed width, but its
                    // tooltip is left as it was.
                    if (requiredWidth > MAX_STATUSBAR_SCANNER_LABEL || requiredWidth == 0)
                    {
                        labelMiddle.AutoSize = false;
                        labelMiddle.Size = new Size(MAX_STATUSBAR_SCANNER_LABEL, labelMiddle.Size.Height);
                        if (!string.IsNullOrWhiteSpace(scannerName))
                        {
                            labelMiddle.ToolTipText = $"Current scanner: {scannerName}";
                        }
                    }
                    else
                    {
                        labelMiddle.AutoSize = true;
                        labelMiddle.ToolTipText = "Current scanner";
                    }
                }

                labelMiddle.Text = scannerName;
                labelMiddle.Visible = true;
                // A state other than Ok, NoScanners or Error changes nothing beyond the label.
                if(ScannerApi.ScannerState == ScannerStateType.Ok)
                {
                    this.isDuplexSupported = ScannerApi.IsDuplexSupportedOnDefaultSource();
                    mainFormControl.StatusBarReady("");
                }
                else if (ScannerApi.ScannerState == ScannerStateType.NoScanners)
                {
                    string msg = "Error - No scanners detected on this system";
                    WinformUtil.ShowAlertMessageBox(mainFormControl.GetFormTitle("Scanner Error"), msg + "\n" + Properties.Resources.StdScannerErrorText);
                    mainFormControl.SetStatusBarLeftText(msg);
                }
                else if (ScannerApi.ScannerState == ScannerStateType.Error)
                {
                    string msg = "Error - Scanner Is Disconnected Or Invalid" + (string.IsNullOrWhiteSpace(scannerName) ? string.Empty : $" ({scannerName})");
                    WinformUtil.ShowAlertMessageBox(mainFormControl.GetFormTitle("Scanner Error"), msg + "\n" + Properties.Resources.StdScannerErrorText);
                    mainFormControl.SetStatusBarLeftText(msg);
                }
            }
        }

        /// <summary>
        /// Puts "Select Scanner" (Ctrl+S) first in the Settings drop-down and renames the About
        /// item. If no Settings menu exists, the new item is never attached.
        /// </summary>
        private void initMenu()
        {
            ToolStripMenuItem menuItem_SelectScanner = new ToolStripMenuItem();
            ToolStripMenuItem ms_Settings = (ToolStripMenuItem)mainMenuStrip.Items["menuItem_Settings"];
            if (ms_Settings != null)
            {
                ms_Settings.DropDownItems.Insert(0, menuItem_SelectScanner);

                // menuItem_SelectScanner
                menuItem_SelectScanner.Name = "menuItem_SelectScanner";
                menuItem_SelectScanner.ShortcutKeys = global::System.Windows.Forms.Keys.Control | global::System.Windows.Forms.Keys.S;
                menuItem_SelectScanner.Size = new global::System.Drawing.Size(179, 22);
                menuItem_SelectScanner.Text = "Select &Scanner";
                menuItem_SelectScanner.Click += new System.EventHandler(menuItem_SelectScanner_Click);
            }

            //Help Items
            ToolStripMenuItem ms_Help = (ToolStripMenuItem)mainMenuStrip.Items["menuItem_Help"];
            if (ms_Help != null)
            {
                ToolStripItem menuItem_About = ms_Help.DropDownItems["menuItem_About"];
                if (menuItem_About != null)
                {
                    menuItem_About.Text = "&About GarveRia...";
                }
            }
        }

        //raised when user changes domain
        private void DomainChanged(object sender, DomainChangedEventArgs args)
        {
            // A domain change always returns the sides choice to one-sided.
            radioButton_SingleSided.Checked = true;
        }

        /// <summary>
        /// Runs before DocReady for each document. It blocks the UI thread for 500 ms after setting
        /// the status text, then sets a fresh guid both here and on the control, so each document
        /// gets its own file name.
        /// </summary>
        private void DocValidated(object sender, EventArgs args)
        {
            log.Trace("[DocValidated] event fired");
            this.mainFormControl.SetStatusBarLeftText("Scanning Document...");

            //fake the processing
            System.Threading.Thread.Sleep(500);

            //set the meta-data Guid here
            guid = Guid.NewGuid().ToString();
            this.mainFormControl.MetaDataGuid = guid;
        }

        /// <summary>
        /// Scans synchronously into spoolPath plus a name built from companyCocode and the current
        /// guid with ".pdf" added. A failed or cancelled scan sets CancelSend, and the application
        /// stays open either way.
        /// </summary>
        private void DocReady(object sender, DocumentReadyEventArgs args)
        {
            log.Trace("[DocReady] event fired");
            args.ApplicationType = ApplicationType.GARVERIA;
            // Read at scan time, so the user's last choice before sending picks simplex or duplex.
            bool isDuplexMode = radioButton_TwoSided.Checked;
            string scannedFilename = FileUtil.GetBaseFileName(this.companyCocode, this.guid) + ".pdf";
            string filePath = this.spoolPath + scannedFilename;
            args.DocumentMetaData.OriginalFilename = scannedFilename;
            this.mainFormControl.SetStatusBarLeftText("Scanning Document...");
            // The form's current screen position goes to ScanDocument as the place for the scan
            // progress window.
            Point locationForScanProgressForm = this.Location;
            this.scanInProgress = true;
            bool scanSuccess = ScannerApi.ScanDocument(this.Handle, locationForScanProgressForm, isDuplexMode, filePath);
            this.scanInProgress = false;
            args.CancelSend = !scanSuccess;
            args.CloseApplication = false;
        }

        /// <summary>
        /// Tells three outcomes apart: success resets to one-sided and clears the status; a
        /// cancelled send with the user-cancel TWAIN code is logged as a user cancel; any other
        /// code shows the scanner error text and logs the code with the guid. A beep plays in all
        /// three cases.
        /// </summary>
        private void DocProcessingEnd(object sender, DocumentProcessingEndEventArgs args)
        {
            log.Trace("[DocProcessingEnd] event fired");
            if (args.SendCancelled)
            {
                if (ScannerApi.LastTwainErrorCode != ScannerApi.USER_CANCELLED)
                {
                    WinformUtil.ShowAlertMessageBox(mainFormControl.GetFormTitle("Scan Failed"), ScannerApi.LastScannerErrorText);
                    int currentError = ScannerApi.LastTwainErrorCode;
                    mainFormControl.StatusBarReady("Previous Scan Failed (Error: " + currentError + ")");
                    log.Error("Scan was cancelled due to scanning failure (Error: " + currentError + ") - " + this.guid);
                }
                else
                {
                    mainFormControl.StatusBarReady("Previous Scan Cancelled By User");
                    log.Info("Scan was cancelled by user during scan operation - " + this.guid);
                }
            }
            else
            {
                radioButton_SingleSided.Checked = true;
                mainFormControl.StatusBarReady("");
            }
            System.Media.SystemSounds.Beep.Play();
        }

        private void ScanStarting_EventHnd(object sender, ScanStartingEventArgs args)
        {
            string message = "Scanning Document (from " + args.ScanningMethod.ToString() + ")";
            mainFormControl.SetStatusBarLeftText(message);
            // Brings the first running "GarveRiaStatus" process's window to the front if there is
            // one, then disposes every Process object returned.
            Process[] processes = Process.GetProcessesByName("GarveRiaStatus");
            if (processes.Length > 0)
            {
                ProcessUtil.SetForegroundWindow(processes[0].MainWindowHandle);
            }
            foreach (Process process in processes) process.Dispose();
        }

        private void ScanAcquiring_EventHnd(object sender, ScanAcquiringEventArgs args)
        {
            // args.Page feeds the page count into the status text while a page is being received.
            string message = "Scanning Document (from " + args.ScanningMethod.ToString() + ")... Receiving Page " + args.Page;
            mainFormControl.SetStatusBarLeftText(message);
        }

        private void ScanAcquired_EventHnd(object sender, ScanAcquiredEventArgs args)
        {
            // Same message pattern as ScanAcquiring, but reports the page as being processed.
            string message = "Scanning Document (from " + args.ScanningMethod.ToString() + ")... Processing Page " + args.Page;
            mainFormControl.SetStatusBarLeftText(message);
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            log.Trace("GarveRia activate main form");
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("GarveRia form closing");
            // Runs on every close attempt, before the scan check, so it also runs when the close
            // is then cancelled.
            ProcessUtil.CheckZalnoNorRunning();

            if (this.scanInProgress)
            {
                log.Info("GarveRia form closing cancelled");
                e.Cancel = true;            // cancel form closing
            }
        }
    }

}
