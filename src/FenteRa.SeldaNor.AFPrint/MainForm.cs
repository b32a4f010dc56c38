using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Model;

namespace FenteRa.SeldaNor.AFPrint
{
    /// <summary>
    /// AFPrint host of MainFormControl. Started by PostScriptWriter as
    /// <c>afprint.exe &lt;properties&gt; &lt;guid&gt;</c> (print job: the payload is
    /// SpoolFolder\cocode_guid.ps) or by AFSpoolFile as
    /// <c>afprint.exe "&lt;properties&gt;" &lt;guid&gt; "a.pdf|[*]big.tif|"</c> (multi-select: files
    /// already spooled as cocode_guid_name, "[*]" marks an oversize file left as a stub).
    /// </summary>
    public partial class MainForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(MainForm));

        private readonly bool initializationFailed;
        private readonly string propFilePath;           //path to props file
        private readonly string guid;                   //job guid given by the launcher
        private readonly string selectedFiles;          //multi-select file list, null for a print job
        private string spoolPath;                       //spool folder (payload and meta-data)
        private string cancelPrintPath;                 //cancel print folder polled by PostScriptWriter
        private string companyCocode;                   //the cocode for the file names
        private AFSettingsManager settingsMgr;          //valid file and evidence types
        private bool documentSent;                      //meta-data written for this job

        public MainForm(string[] commandLineArgs)
        {
            InitializeComponent();
            this.spoolPath = string.Empty;
            this.cancelPrintPath = string.Empty;
            this.companyCocode = string.Empty;
            this.documentSent = false;
            mainFormControl.SubroDocumentReady += new SubroDocumentReadyEventHandler(DocReady);
            mainFormControl.OlfDocumentReady += new OlfDocumentReadyEventHandler(DocReady);
            mainFormControl.TrsDocumentReady += new TrsDocumentReadyEventHandler(DocReady);
            mainFormControl.SubroDocumentProcessingEnd += new SubroDocumentProcessingEndEventHandler(DocProcessingEnd);
            mainFormControl.OlfDocumentProcessingEnd += new OlfDocumentProcessingEndEventHandler(DocProcessingEnd);
            mainFormControl.TrsDocumentProcessingEnd += new TrsDocumentProcessingEndEventHandler(DocProcessingEnd);
            mainFormControl.DocumentSent += new DocumentSentHandler(DocSent);

            if (commandLineArgs != null && commandLineArgs.Length >= 2)
            {
                this.propFilePath = commandLineArgs[0];
                this.guid = commandLineArgs[1];
                mainFormControl.PathToPropertiesFile = this.propFilePath;
                // The job guid names the payload, so the control's own send uses it (a multi-select file
                // gets a guid of its own, see createFileMetaData).
                mainFormControl.MetaDataGuid = this.guid;

                if (commandLineArgs.Length > 2)
                {
                    // AFSpoolFile provides the document selection: the files are sent through the
                    // evidence-file forms instead of the control's own one-file panels.
                    this.selectedFiles = commandLineArgs[2];
                    mainFormControl.HideSubroEvidencePanels();
                    mainFormControl.DeclaredEvidenceFound += new DeclaredEvidenceFoundEventHandler(DeclaredEvidenceFound);
                    mainFormControl.TrsCaseFound += new TrsCaseFoundEventHandler(TrsCaseFound);
                    mainFormControl.SubroSendButtonClick += new EventHandler(SubroSendButtonClick);
                }
            }
            else
            {
                log.Error("AFPrint command line args are null or fewer than 2");
                string msg = "Command Line Parameter Error - Contact your local IT Administrator.\nCommand line parameters missing.";
                WinformUtil.ShowAlertMessageBox(mainFormControl.GetFormTitle("Configuration Error"), msg);
                this.initializationFailed = true;
            }
        }

        /// <summary>
        /// True when started by AFSpoolFile with a list of files.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return this.selectedFiles != null; }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            if (this.initializationFailed)
            {
                this.Close();
                return;
            }

            // Read before the control's state is checked, so a print job that cannot go on is
            // still cancelled through the cancel print folder when the form closes.
            AFConfigSettings props = new AFConfigSettings(this.propFilePath);
            if (props.LoadProperties())
            {
                this.spoolPath = props.SpoolFolder;
                this.cancelPrintPath = props.CancelPrintFolder;
                this.companyCocode = props.Cocode;
            }

            if (!this.mainFormControl.Initialized)
            {
                this.Close();
                return;
            }
            log.Debug("AFPrint MainForm_Load...");

            mainFormControl.AboutBox.FormCaption = "About AFPrint";
            mainFormControl.AboutBox.Title1 = "SeldaNor AFPrint";
            mainFormControl.AboutBox.Title2 = this.IsMultiSelect ? "Send Files" : "Send Printed Document";

            mainFormControl.DocumentMetaDataPath = this.spoolPath;
            Text = mainFormControl.GetFormTitle("AFPrint");

            if (this.IsMultiSelect)
            {
                this.settingsMgr = AFSettingsManager.ReadAFSettingsFromXml(props.DataRootFolder);
            }

            ToolStripMenuItem ms_Help = (ToolStripMenuItem)mainFormControl.GetMenuStrip().Items["menuItem_Help"];
            if (ms_Help != null)
            {
                ToolStripItem menuItem_About = ms_Help.DropDownItems["menuItem_About"];
                if (menuItem_About != null)
                {
                    menuItem_About.Text = "&About AFPrint...";
                }
            }

            mainFormControl.SendDocumentEnabled = true;
            mainFormControl.StatusBarReady("");
            log.Debug("AFPrint end MainForm_Load...");
        }

        private void DocReady(object sender, DocumentReadyEventArgs args)
        {
            log.Trace("[DocReady] event fired");
            args.ApplicationType = this.IsMultiSelect ? ApplicationType.AFPRINT_MULTISELECT : ApplicationType.AFPRINT_CLASSIC;
            if (!this.IsMultiSelect)
            {
                // The printed document is the PostScript file PostScriptWriter spools for this guid.
                args.DocumentMetaData.OriginalFilename = FileUtil.GetBaseFileName(this.companyCocode, this.guid) + ".ps";
            }
        }

        private void DocSent(ApplicationDomain appDomain, ApplicationSubDomain appSubDomain)
        {
            this.documentSent = true;
        }

        private void DocProcessingEnd(object sender, DocumentProcessingEndEventArgs args)
        {
            log.Trace("[DocProcessingEnd] event fired");
            mainFormControl.StatusBarReady(args.SendCancelled ? "Previous Send Cancelled" : "");
        }

        /// <summary>
        /// Subro needs no per-file evidence form: the wrapper only replaces the one-file send of
        /// the control, whose evidence panel is hidden in multi-select mode.
        /// </summary>
        private void SubroSendButtonClick(object sender, EventArgs e)
        {
            log.Info("AFPrint multi-select Subro send");
            WinformUtil.ShowAlertMessageBox(mainFormControl.GetFormTitle("Subrogation"),
                "Sending several files is available for Arbitration cases only.");
        }

        private void DeclaredEvidenceFound(object sender, DeclaredEvidenceFoundEventArgs e)
        {
            log.Trace("[DeclaredEvidenceFound] event fired");
            e.Handled = true;
            using (var form = new ArbEvidenceFileForm())
            {
                form.SelectedCase = e.SelectedOlfCase;
                form.DeclaredEvidenceItems = e.EvidenceItems;
                this.setupEvidenceFileForm(form);
                form.SelectedEvidenceFiles = this.selectedFiles;
                form.ValidFileTypes = this.settingsMgr.ValidEvidenceFileTypes;
                form.FormTitlePrefix = mainFormControl.FormTitlePrefix;
                form.Cocode = this.companyCocode;
                form.Guid = this.guid;
                form.SpoolFolderPath = this.spoolPath;
                form.OlfSendDocument += new OlfSendDocumentEventHandler(OlfSendDocument);
                form.Initialize();
                form.ShowDialog(this);
                if (!form.Cancelled)
                {
                    this.closeAfterSend();
                }
            }
        }

        private void TrsCaseFound(object sender, TrsCaseFoundEventArgs e)
        {
            log.Trace("[TrsCaseFound] event fired");
            e.Handled = true;
            var result = TrsDialogResult.CREATENEW;
            if (e.EvidenceItems != null && e.EvidenceItems.Count > 0)
            {
                // The case has predefined evidence: attach the files to it or upload new evidence.
                using (var resultForm = new TrsDialogResultForm())
                {
                    this.setupEvidenceFileForm(resultForm);
                    resultForm.Text = mainFormControl.GetFormTitle(resultForm.Text);
                    resultForm.ShowDialog(this);
                    result = resultForm.Result;
                }
            }

            bool cancelled = true;
            if (result == TrsDialogResult.USEPREDEFINED)
            {
                using (var form = new TrsPredefEvidenceFileForm())
                {
                    this.setupEvidenceFileForm(form);
                    form.TrsCase = e.TrsCase;
                    form.PredefinedEvidence = e.EvidenceItems;
                    form.SelectedEvidenceFiles = this.selectedFiles;
                    form.ValidFileTypes = this.settingsMgr.ValidEvidenceFileTypes;
                    form.FormTitlePrefix = mainFormControl.FormTitlePrefix;
                    form.Cocode = this.companyCocode;
                    form.Guid = this.guid;
                    form.SpoolFolderPath = this.spoolPath;
                    form.TrsSendDocument += new TrsSendDocumentEventHandler(TrsSendDocument);
                    form.ShowDialog(this);
                    cancelled = form.Cancelled;
                }
            }
            else if (result == TrsDialogResult.CREATENEW)
            {
                using (var form = new TrsEvidenceFileForm())
                {
                    this.setupEvidenceFileForm(form);
                    form.TrsCase = e.TrsCase;
                    form.EvidenceTypes = this.settingsMgr.GetDocumentTypesByDomain(ApplicationDomain.ARBITRATION, ApplicationSubDomain.TRS);
                    form.SelectedEvidenceFiles = this.selectedFiles;
                    form.ValidFileTypes = this.settingsMgr.ValidEvidenceFileTypes;
                    form.FormTitlePrefix = mainFormControl.FormTitlePrefix;
                    form.Cocode = this.companyCocode;
                    form.Guid = this.guid;
                    form.SpoolFolderPath = this.spoolPath;
                    form.TrsSendDocument += new TrsSendDocumentEventHandler(TrsSendDocument);
                    form.Initialize();
                    form.ShowDialog(this);
                    cancelled = form.Cancelled;
                }
            }

            if (!cancelled)
            {
                this.closeAfterSend();
            }
        }

        /// <summary>
        /// The control is still inside its case lookup when the event returns (and pumps messages
        /// there), so the form closes once no method of the control is on the stack any more.
        /// </summary>
        private void closeAfterSend()
        {
            var closeTimer = new Timer { Interval = 50 };
            closeTimer.Tick += (s, e) =>
            {
                if (!new StackTrace().GetFrames().Any(o => o.GetMethod().DeclaringType == typeof(MainFormControl)))
                {
                    closeTimer.Dispose();
                    this.Close();
                }
            };
            closeTimer.Start();
        }

        private void setupEvidenceFileForm(Form form)
        {
            form.Icon = this.Icon;
            form.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// One meta-data file per valid evidence file, named after the spooled file, so each file
        /// is transmitted with its own evidence types.
        /// </summary>
        private void OlfSendDocument(object sender, OlfSendDocumentEventArgs e)
        {
            log.Trace("[OlfSendDocument] event fired");
            var olfCase = e.OlfCase;
            var pendingItems = new List<DeclaredEvidenceItem>();
            foreach (EvidenceFile evidenceFile in e.EvidenceFiles.Where(o => o.IsValid))
            {
                var metaData = this.createFileMetaData(evidenceFile, ApplicationSubDomain.LEGACY);
                metaData.DocketNumber = olfCase.DocketNumber;
                metaData.ClaimNumber = olfCase.YourClaimNumber;
                metaData.PartyNumber = olfCase.YourPartyNumber;

                var declaredItems = new List<DeclaredEvidenceItem>();
                foreach (EvidenceDescription evidDescr in evidenceFile.EvidenceDescrDocTypes)
                {
                    var item = ((ArbEvidenceFileForm)sender).DeclaredEvidenceItems.First(o => o.DeclaredEvidenceId == evidDescr.Id);
                    item.UserDescription = evidDescr.UserDescription;
                    declaredItems.Add(item);
                }
                metaData.SetEvidenceItems(declaredItems);
                pendingItems.AddRange(declaredItems.Where(o => !pendingItems.Contains(o)));
                this.writeFileMetaData(metaData, evidenceFile);
            }

            mainFormControl.MarkEvidencePending(pendingItems, olfCase.DocketNumber);
            // for Use Prior Claim, as the control's own send does
            mainFormControl.SaveUserSettingsForArb(new AFConfigSettings(this.propFilePath).GetUserSettingsPath(), olfCase.DocketNumber);
        }

        private void TrsSendDocument(object sender, TrsSendDocumentEventArgs e)
        {
            log.Trace("[TrsSendDocument] event fired");
            var trsCase = e.TrsCase;
            // As the control does: the typed reference when it is one of your claim numbers.
            var caseRefSearch = mainFormControl.ArbCaseRef.ToUpper();
            var found = trsCase.YourClaimNumber.FirstOrDefault(
                o => AFCaseUtil.StripCaseNumber(o) == AFCaseUtil.StripCaseNumber(caseRefSearch));

            foreach (EvidenceFile evidenceFile in e.EvidenceFiles.Where(o => o.IsValid))
            {
                var metaData = this.createFileMetaData(evidenceFile, ApplicationSubDomain.TRS);
                metaData.DocketNumber = null;
                metaData.TrsCaseId = trsCase.AFCaseId;
                metaData.ClaimNumber = found != null ? caseRefSearch : trsCase.ClaimNumberFormatted;
                metaData.PartyId = trsCase.YourPartyId;
                metaData.CasePartyId = trsCase.YourCasePartyId;

                if (e.AllPredefinedEvidence != null)
                {
                    // A predefined item is chosen per file by its id.
                    var predefItem = e.AllPredefinedEvidence.First(o => o.Id == evidenceFile.EvidenceDescrDocTypes[0].Id);
                    metaData.SetEvidenceItems(predefItem);
                }
                else
                {
                    metaData.SetEvidenceItems(evidenceFile.EvidenceDescrDocTypes
                        .Select(o => new EvidenceItem { Code = o.DocumentType, Description = o.UserDescription })
                        .ToList());
                }
                this.writeFileMetaData(metaData, evidenceFile);
            }

            mainFormControl.SaveUserSettingsForArb(new AFConfigSettings(this.propFilePath).GetUserSettingsPath(), mainFormControl.ArbCaseRef);
            e.DocumentSent = true;
            e.CloseApplication = true;
        }

        private AFDocumentMetaData createFileMetaData(EvidenceFile evidenceFile, ApplicationSubDomain subDomain)
        {
            var metaData = new AFDocumentMetaData();
            metaData.Cocode = this.companyCocode;
            metaData.AppDomain = ApplicationDomain.ARBITRATION;
            metaData.AppSubDomain = subDomain;
            metaData.ApplicationType = ApplicationType.AFPRINT_MULTISELECT;
            // each file is a document of its own (and a dashboard row); its spooled name keeps the job guid
            metaData.Guid = Guid.NewGuid().ToString();
            metaData.OriginalFilename = Path.GetFileName(evidenceFile.FullPath);
            metaData.LinkToNextCase = false;
            metaData.SetCaseAssociations(null);
            metaData.UnableToObtainAssociatedCases = null;
            metaData.ViewableByOtherParties = evidenceFile.IsDocumentPublic;
            return metaData;
        }

        private void writeFileMetaData(AFDocumentMetaData metaData, EvidenceFile evidenceFile)
        {
            // cocode_guid_name.ext gets cocode_guid_name.xml beside it.
            string metaDataFileName = evidenceFile.FullPathWithoutExtension + "xml";
            log.Info("Writing meta-data " + metaDataFileName);
            AFDocumentMetaData.WriteDocumentMetaDataToXml(metaData, metaDataFileName);
            this.documentSent = true;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("AFPrint form closing");
            ProcessUtil.CheckZalnoNorRunning();

            if (!this.IsMultiSelect && !this.documentSent && !string.IsNullOrEmpty(this.cancelPrintPath))
            {
                this.cancelPrintJob();
            }
        }

        /// <summary>
        /// Writes the cancel marker PostScriptWriter polls for while it spools the job. Once
        /// PostScriptWriter has finished the .ps it no longer looks, so the job is removed here.
        /// </summary>
        private void cancelPrintJob()
        {
            string baseName = FileUtil.GetBaseFileName(this.companyCocode, this.guid);
            string markerFile = this.cancelPrintPath + baseName + ".xml";
            string psFile = this.spoolPath + baseName + ".ps";
            log.Info("Print job cancelled by user: " + markerFile);

            var metaData = new AFDocumentMetaData();
            metaData.Cocode = this.companyCocode;
            metaData.Guid = this.guid;
            metaData.ApplicationType = ApplicationType.AFPRINT_CLASSIC;
            metaData.OriginalFilename = baseName + ".ps";
            AFDocumentMetaData.WriteDocumentMetaDataToXml(metaData, markerFile);

            if (FileUtil.IsFileAvailable(psFile))
            {
                FileUtil.DeleteFile(psFile);
                FileUtil.DeleteFile(markerFile);
            }
        }
    }
}
