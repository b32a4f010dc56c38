using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Properties;
using Dynatrace.OpenKit.API;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// Implementation for main user control, used for Subro and ARB claim lookup and and association of evidence.
    /// </summary>
    public partial class MainFormControl : UserControl
    {
        private readonly SelectEvidenceTypesForm selectEvidTypesForm;
        private readonly SubroMatchingCasesForm subroMatchingCasesForm;
        private readonly SelectDeclaredEvidenceForm selectDeclaredEvidForm;
        private readonly ArbMatchingCasesForm arbMatchingCasesForm;
        private readonly TrsDialogResultForm trsDialogResultForm;
        private readonly SelectPredefinedEvidenceForm trsSelectPredefTypesForm;
        private readonly SelectEvidenceForm trsSelectEvidenceTypesForm;

        private readonly OptionsForm optionsForm;
        private readonly SubroNetworkTimeoutForm subroNetworkTimeoutForm;
        private readonly NoCasesFoundForm trsNoCasesFoundForm;

        private AFUserSettings userSettings;
        private AFConfigSettings configSettings;
        private AFSettingsManager settingsMgr;

        private IContainer components;
        private MenuStrip menuStrip_Main;
        private ToolStripMenuItem menuItem_File;
        private ToolStripMenuItem menuItem_View;
        private ToolStripMenuItem menuItem_Options;
        private ToolStripMenuItem menuItem_Help;
        private ToolStripMenuItem menuItem_Exit;
        private ToolStripMenuItem menuItem_Settings;
        private ToolStripMenuItem menuItem_SwitchApplication;
        private ToolStripMenuItem menuItem_SubroSelectMultiple;
        private ToolStripMenuItem menuItem_About;
        private Panel panel_Header;
        private GroupBox groupBox_ApplicationChoice;
        private RadioButton radioButton_Arbitration;
        private RadioButton radioButton_ESubro;
        private HiddenTabsControl hiddenTabs_Application;
        private TabPage tabPage_Esubro;
        private CheckBox checkBox_Viewable;
        private Button button_SubroCancel;
        private Button button_SubroSendDoc;
        private GroupBox groupBox_CaseRefSubro;
        private Button button_SubroUsePriorClaim;
        private TextBox textBox_ClaimNumber;
        private TabPage tabPage_Olf;
        private GroupBox groupBox_CaseRefOlf;
        private Button button_SelectEvidence;
        private TextBox textBox_ClaimOrDocket;
        private Button button_OlfUsePriorClaim;
        private Button button_OlfCancel;
        private Button button_OlfSendDoc;
        private StatusStrip statusBar;
        private ToolStripStatusLabel statusBar_LabelLeft;
        private ToolStripStatusLabel statusBar_LabelRight;
        private ToolTip toolTip_Main;
        private Panel panel_SubroEvidenceSingle;
        private GroupBox groupBox_SubroEvidenceDescr;
        private TextBox textBox_SubroEvidenceDescr;
        private Button button_SubroSelectMultiple;
        private GroupBox groupBox_EvidenceType;
        private ComboBox comboBox_SubroEvidenceType;
        private Panel panel_SubroEvidenceMultiple;
        private MultiLineDataGridView GridView_SubroEvidence;
        private TableLayoutPanel tablePanel_EvidenceTypeButtons;
        private Label label_MultipleEvidInfo;
        private LinkLabel linkLabel_AddSubroEvid;
        private LinkLabel linkLabel_RemoveSubroEvid;
        private LinkLabel linkLabel_MoveDownSubroEvid;
        private LinkLabel linkLabel_MoveUpSubroEvid;
        private Panel panel_DeclEvidenceMultiple;
        private Panel panel_DeclEvidenceSingle;
        private Label label_DeclEvidGridFooter;
        private TableLayoutPanel tablePanel_DeclEvidenceButtonRow;
        private LinkLabel linkLabel_AddDeclEvidence;
        private LinkLabel linkLabel_RemoveDeclEvidence;
        private LinkLabel linkLabel_MoveDownDeclEvidence;
        private LinkLabel linkLabel_MoveUpDeclEvidence;
        private MultiLineDataGridView GridView_DeclEvidence;
        private GroupBox groupBox_DeclEvidenceDescr;
        private TextBox textBox_DeclEvidenceDescr;
        private Button button_OlfSelectMultiple;
        private GroupBox groupBox_DeclEvidenceType;
        private Label label_DeclEvidenceType;
        private Panel panel_SelectedArbCaseInfo;
        private Label label_ClaimOrDocket;
        private Label label_Role;
        private Label label_CaseNumberCaption;
        private Label label_RoleCaption;
        private ToolStripMenuItem menuItem_OlfSelectMultiple;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn EvidenceType;
        private DataGridViewTextBoxColumn EvidenceDescr;
        private DataGridViewTextBoxColumn DeclEvidRowId;
        private DataGridViewTextBoxColumn DeclEvidType;
        private DataGridViewTextBoxColumn DeclEvidDescr;
        private ToolStripStatusLabel statusBar_LabelMiddle;
        private Panel panel_SubroOneFile;

        /// <summary>
        /// Gets and sets a reference to the AboutForm.
        /// </summary>
        public AboutForm AboutBox { get; set; }

        /// <summary>
        /// Gets and sets the PathToPropertiesFile to the DORNEVAN properties file.
        /// </summary>
        [Description("The location on disk of the DORNEVAN properties config file.")]
        [Category("Misc")]
        public string PathToPropertiesFile { get; set; }

        /// <summary>
        /// Gets or sets the Claimant ev:ContactMetaDataID, read only for caller.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MetaDataGuid { get; set; }

        /// <summary>
        /// Gets the folder location where the metadata xml file will be written.
        /// </summary>
        [Description("The folder location where the metadata xml file is written")]
        [Category("Misc")]
        public string DocumentMetaDataPath { get; set; }

        private readonly IOpenKit openKit;

        /// <summary>
        /// Gets or sets the Send button text for both Subro and OLF 
        /// </summary>
        [Description("Gets or sets the Send button text for both Subro and OLF")]
        [Category("Appearance")]
        public String SendDocumentButtonText
        {
            // Returns null when the Subro and OLF send buttons carry different text, so a non-null
            // value means both buttons show the same caption.
            get
            {
                String text = null;
                if (button_SubroSendDoc.Text.Equals(button_OlfSendDoc.Text))
                {
                    text = button_SubroSendDoc.Text;
                }
                return text; 
            }
            // Writes the same text to both buttons, so after any set the getter returns that value
            // until one button is changed directly.
            set 
            {
                button_SubroSendDoc.Text = value;
                button_OlfSendDoc.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the cancel button text for both Subro and OLF 
        /// </summary>
        [Description("Gets or sets the Cancel button text for both Subro and OLF")]
        [Category("Appearance")]
        public String CancelDocumentButtonText
        {
            // Returns null when the Subro and OLF cancel buttons carry different text, so a
            // non-null value means both show the same caption.
            get
            {
                String text = null;
                if (button_SubroCancel.Text.Equals(button_OlfCancel.Text))
                {
                    text = button_SubroCancel.Text;
                }
                return text;
            }
            set
            {
                button_SubroCancel.Text = value;
                button_OlfCancel.Text = value;
            }
        }

        /// <summary>
        /// Clients should subscribe to this event to implement send document handling for Subro claims 
        /// </summary>
        public event EventHandler SubroSendButtonClick
        {
            // Subscribing a client handler takes the built-in click handler off the Subro send
            // button, so the client's handler replaces the default behaviour rather than running
            // alongside it.
            add
            {
                //first remove the default handler
                button_SubroSendDoc.Click -= button_SubroSendDoc_Click;
                //now add the event handler provided by client
                button_SubroSendDoc.Click += value;
            }
            // Unsubscribing adds the built-in handler back. With two client handlers, removing one
            // restores the default while the other is still attached, so both then run.
            remove
            {
                button_SubroSendDoc.Click -= value;
                //put back the internal default handler
                button_SubroSendDoc.Click += button_SubroSendDoc_Click;
            }
        }

        #region Subro claim public properties
        /// <summary>
        /// Gets the user-entered Subrogation Claim Number.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String SubroClaimNumber
        {
            // Leading and trailing whitespace is dropped, so a box holding only spaces reads as an
            // empty string.
            get { return textBox_ClaimNumber.Text.Trim(); }
        }

        #endregion

        #region ARB/OLF claim public properties

        /// <summary>
        /// Gets the user-entered ARB Case Number. This would be either the Claim Number or the Docket number,
        /// depending on whether the user has entered a Review Body or Hearing Body claim.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String ArbCaseRef
        {
            // Trimmed like SubroClaimNumber, so whitespace-only input reads as an empty string.
            get { return textBox_ClaimOrDocket.Text.Trim(); }
        }

        #endregion

        #region Subro Options public proeprties

        /// <summary>
        /// Gets the value of the Subro Option <b>alertNoCase</b>.
        /// <para>True means if our search finds no claim matches, alert the user.</para>
        /// <para>False results in no user alert.</para>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean SubroOptionAlertNoCase
        {
            get 
            { 
                // Reads through to the options form, so the value follows the subro settings
                // loaded in MainFormControl_Load and any later changes made on that form.
                return optionsForm.SubrogationOptions.AlertNoCase; 
            }
        }

        /// <summary>
        /// Gets the value of the Subro Option <b>alertOneCase</b>.
        /// <para>True means our search found one and only one matching claim, alert the user 
        /// as an extra check to proceed, since we found one and only one matching claim.</para>
        /// <para>False results in no user alert.</para>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean SubroOptionAlertOneCase
        {
            get 
            {
                return optionsForm.SubrogationOptions.AlertOneCase;
            }
        }

        /// <summary>
        /// Gets the UserSettings reference used through the lifetime of this MainFormControl. 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AFUserSettings UserSettings
        {
            get { return userSettings; }
        }

        /// <summary>
        /// Gets a value indicating whether load event has been called and the class is ready to use.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean Initialized
        {
            get { return initialized; }
        }

        #endregion

        /// <summary>
        /// Set true at the end of MainFormControl_Load, including in design mode. It stays false if
        /// the properties path is blank or any configuration step returns early.
        /// </summary>
        private bool initialized; 

        /// <summary>
        /// Gets and sets the string that is prefixed in every title, i.e. wizard name.
        /// </summary>
        [Description("Gets or sets the prefix string for every form title.")]
        [Category("Appearance")]
        public string FormTitlePrefix { get; set; }

        /// <summary>
        /// Starts false. The setter is the only place that changes it.
        /// </summary>
        private Boolean sendDocumentEnabled;
        /// <summary>
        /// Gets if Send Document is enabled. This is the main Send button (Submit to Subro).
        /// Note that the default value is false and you should set it immediately with a
        /// call to <see cref="MainFormControl.SendDocumentEnabled"/> whenever
        /// your application encounters conditions that either disable or enable 'send'
        /// functionality, for example, turning off 'send' when nothing has changed, and
        /// turning back on 'send' when a change is detected.
        /// </summary>
        [Description("Enables or disables the Send Document function, specifically the Send button.")]
        [Category("Appearance")]
        public Boolean SendDocumentEnabled
        {
            get { return sendDocumentEnabled; }
            // Raises SendDocumentEnabledChanged on every assignment, even when the value is
            // unchanged. The event is initialised with an empty delegate, so it is never null
            // here.
            set
            {
                sendDocumentEnabled = value;
                SendDocumentEnabledChangedEventArgs e = new SendDocumentEnabledChangedEventArgs();
                e.Enabled = value;
                this.SendDocumentEnabledChanged(this, e);
            }
        }

        /// <summary>
        /// Returns the application prefix to the passed in form title.
        /// </summary>
        /// <param name="title">Form title.</param>
        /// <returns>Form tile with application prefix.</returns>
        public String GetFormTitle(String title)
        {
            // A null prefix adds nothing, because string concatenation treats null as empty.
            // Example: prefix "Wizard - " and title "Options" give "Wizard - Options".
            return this.FormTitlePrefix + title;
        }

        #region On demand accessors for nested and external forms

        /// <summary>
        /// Gets this class's StatusBar control so you can add additional labels to it.
        /// </summary>
        /// <returns>The StatusStrip object.</returns>
        public StatusStrip GetStatusBar()
        {
            return this.statusBar;
        }

        /// <summary>
        /// Gets this class's MenuStrip control so you can add additional submenus to it.
        /// </summary>
        /// <returns>The MenuStrip object.</returns>
        public MenuStrip GetMenuStrip()
        {
            return this.menuStrip_Main;
        }

        /// <summary>
        /// Gets this class's <b>Select Matching Claim</b> form, so the calling application
        /// can alter the wording and interactive elements to match its own workflow.
        /// </summary>
        /// <returns>The Select Matching Claim dialog/form.</returns>
        public SubroMatchingCasesForm GetSubroMatchingCasesForm()
        {
            return this.subroMatchingCasesForm;
        }

        /// <summary>
        /// Gets the Subro Network Timeout form, so the caller can alter the wording and interactive
        /// elements to suit its own desires.
        /// </summary>
        /// <returns>The Timeout dialog/form.</returns>

        public SubroNetworkTimeoutForm GetSubroNetworkTimeoutForm()
        {
            return this.subroNetworkTimeoutForm;
        }

        /// <summary>
        /// Hide the Select File controls when this user control is called by a wrapper application that provides
        /// document selection and mutiple document selection interaction outside of this user control.
        /// </summary>
        public void HideSubroEvidencePanels()
        {
            // This hides only the one-file panel. The single and multiple evidence panels inside
            // it keep their own visibility state.
            this.panel_SubroOneFile.Visible = false;
        }

        #endregion

       #region public events

        /// <summary>
        /// Fires when the Send Document function is enabled or disabled.
        /// </summary>
        public event SendDocumentEnabledChangedEventHandler SendDocumentEnabledChanged = delegate { };

        /// <summary>
        /// Fires when the user toggles from Witness Statement to Appeal Request, or Appeal Request
        /// to Witness Statement. Value will either be OLF (Witness Statement) or ARB (Appeal Request).
        /// </summary>
        public event DomainChangedEventHandler DomainChanged = delegate { };

        /// <summary>
        /// Fires when the user-selected subro claim has been confirmed.
        /// </summary>
        public event SubroDocumentReadyEventHandler SubroDocumentReady = delegate { };
        /// <summary>
        /// Fires when the user-selected olf claim has been confirmed, i.e. when Use Prior Claim Number is clicked
        /// and search results in EXACTLY one match. If search results in none or more than one then the GetMatchingCases
        /// API is called in the OlfGetMatchingCasesHandler method and when the user selects a claim in the SubmitSelectedOlfCase
        /// method the OlfDocumentReady event is fired, if successful.
        /// </summary>
        public event OlfDocumentReadyEventHandler OlfDocumentReady = delegate { };
        /// <summary>
        /// Fires when the user-selected trs claim has been confirmed.
        /// </summary>
        public event TrsDocumentReadyEventHandler TrsDocumentReady = delegate { };

        /// <summary>
        /// Fires when Subro has provided a validation response for the user-seletced claim submission. Note
        /// that even if successful, this is just the first step in document processing, which actually happens
        /// asynchronously and is communicated to the client with the <see cref="SubroDocumentProcessingEndEventHandler"/>
        /// event.
        /// </summary>
        public event SubroDocumentValidatedEventHandler SubroDocumentValidated = delegate { };

        /// <summary>
        /// Fires when OLF has provided a validation response for the user-selected claim submission.
        /// </summary>
        public event OlfDocumentValidatedEventHandler OlfDocumentValidated = delegate { };

        /// <summary>
        /// Fires when TRS has provided a validation response for the user-selected claim submission.
        /// </summary>
        public event TrsDocumentValidatedEventHandler TrsDocumentValidated = delegate { };

        /// <summary>
        /// Fires when Subro as completed an asynchronous document submission.
        /// </summary>
        public event SubroDocumentProcessingEndEventHandler SubroDocumentProcessingEnd = delegate { };

        /// <summary>
        /// Fires when OLF as completed an asynchronous document submission.
        /// </summary>
        public event OlfDocumentProcessingEndEventHandler OlfDocumentProcessingEnd = delegate { };

        /// <summary>
        /// Fires when TRS as completed an asynchronous document submission.
        /// </summary>
        public event TrsDocumentProcessingEndEventHandler TrsDocumentProcessingEnd = delegate { };

        /// <summary>
        /// Fires when WorkGuard has as checked for Declared Evidence and found some registered for the
        /// user-selected ARB claim.
        /// </summary>
        public event DeclaredEvidenceFoundEventHandler DeclaredEvidenceFound = delegate { };

        /// <summary>
        /// Fires when TRS has as checked for an Appeal Request for the user-selected claim and found an existing one.
        /// </summary>
        public event TrsCaseFoundEventHandler TrsCaseFound = delegate { };

        /// <summary>
        /// Fires when there's no focusable element. This implies the form should close or progress no further.
        /// </summary>
        public event NoFocusableElementHandler NoFocusableElement = delegate { };

        /// <summary>
        /// Fires DocumentSent event on completion of documents sent
        /// </summary>
        public event DocumentSentHandler DocumentSent = delegate { };
        
        /// <summary>
        /// Raised from MainFormControl_Load once the properties file has loaded and the required
        /// system properties have validated, before proxy setup and folder creation.
        /// </summary>
        public event ConfigSettingsValidatedHandler ConfigSettingsValidated = delegate {};

        #endregion

        /// <summary>
        /// Creates the control, its nested dialogs and the default settings objects.
        /// </summary>
        public MainFormControl()
        {
            InitializeComponent();
            log.Debug("MainFormControl constructor");
            initialized = false;

            // The control subscribes to its own event, so every SendDocumentEnabled assignment
            // also reaches mainFormControl_SendDocEnabledChanged before or alongside any host
            // handlers.
            SendDocumentEnabledChanged += mainFormControl_SendDocEnabledChanged;

            selectEvidTypesForm = new SelectEvidenceTypesForm();
            subroMatchingCasesForm = new SubroMatchingCasesForm();
            arbMatchingCasesForm = new ArbMatchingCasesForm();
            selectDeclaredEvidForm = new SelectDeclaredEvidenceForm();
            trsSelectPredefTypesForm = new SelectPredefinedEvidenceForm();
            // Both TRS evidence dialogs share a single send handler, so a send from either one
            // goes down the same path.
            trsSelectPredefTypesForm.TrsSendDocument += trsSelectEvidTypesForm_TrsSendDoc;
            trsSelectEvidenceTypesForm = new SelectEvidenceForm();
            trsSelectEvidenceTypesForm.TrsSendDocument += trsSelectEvidTypesForm_TrsSendDoc;
            trsDialogResultForm = new TrsDialogResultForm();
            optionsForm = new OptionsForm();
            subroNetworkTimeoutForm = new SubroNetworkTimeoutForm();
            trsNoCasesFoundForm = new NoCasesFoundForm();
            AboutBox = new AboutForm();

            // Columns are declared in the designer. Switching off auto-generation stops data
            // binding from adding extra columns for every property of the bound items.
            GridView_DeclEvidence.AutoGenerateColumns = false;
            GridView_SubroEvidence.AutoGenerateColumns = false;
            // These names must match the designer column names that receive MaxInputLength below,
            // or the grid edits a different column from the one that is limited.
            GridView_DeclEvidence.EditableColumnName = "DeclEvidDescr";
            GridView_SubroEvidence.EditableColumnName = "EvidenceDescr";

            // Copies the left padding onto the right, so the status bar has equal padding on both
            // sides.
            statusBar.Padding = new Padding(statusBar.Padding.Left, statusBar.Padding.Top, statusBar.Padding.Left, statusBar.Padding.Bottom);

            // The grid link labels are left out of the tab order, so keyboard tabbing moves
            // between the main inputs only.
            linkLabel_AddSubroEvid.TabStop = false;
            linkLabel_RemoveSubroEvid.TabStop = false;
            linkLabel_MoveUpSubroEvid.TabStop = false;
            linkLabel_MoveDownSubroEvid.TabStop = false;
            linkLabel_AddDeclEvidence.TabStop = false;
            linkLabel_RemoveDeclEvidence.TabStop = false;
            linkLabel_MoveUpDeclEvidence.TabStop = false;
            linkLabel_MoveDownDeclEvidence.TabStop = false;

            setSubroEvidencePanels(true);
            label_DeclEvidenceType.Text = String.Empty;
            label_Role.Text = String.Empty;
            label_ClaimOrDocket.Text = String.Empty;

            // Default settings objects mean the fields are never null, even when Load returns
            // early or runs in design mode, because Load reads settingsMgr and userSettings after
            // the configuration block.
            userSettings = new AFUserSettings();
            settingsMgr = new AFSettingsManager();

            // int.Parse throws if the resource is not a whole number, so the control cannot be
            // constructed with a malformed limit. The same limit covers the text boxes and both
            // grid description columns.
            int maxDescrLength = int.Parse(Resources.MaxLengthEvidenceDescr);
            textBox_SubroEvidenceDescr.MaxLength = maxDescrLength;
            textBox_DeclEvidenceDescr.MaxLength = maxDescrLength;
            ((DataGridViewTextBoxColumn)GridView_SubroEvidence.Columns["EvidenceDescr"]).MaxInputLength = maxDescrLength;
            ((DataGridViewTextBoxColumn)GridView_DeclEvidence.Columns["DeclEvidDescr"]).MaxInputLength = maxDescrLength;

            // Created once per control, so every instance builds its own OpenKit instance.
            openKit = new AfOpenKitBuilder().Build();
        }

        private void MainFormControl_Load(object sender, EventArgs e)
        {
            log.Debug("MainFormControl_Load event fired...");
            log.Info("SeldaNor running in Release mode");
            log.Debug("isDesignMode = " + this.DesignMode.ToString());
            log.Info("User account running as " + WindowsIdentity.GetCurrent().Name);

            // In the designer no configuration is loaded. Execution then goes straight on to set
            // initialized and fill the combo from the default settings manager.
            if (!this.DesignMode)
            {
                if (String.IsNullOrWhiteSpace(PathToPropertiesFile))
                {
                    // A blank path returns before initialized is set, so the control stays
                    // uninitialised and the dialogs are never given their icons or title prefixes.
                    return;
                }

                configSettings = new AFConfigSettings(PathToPropertiesFile);
                // Each configuration failure shows an alert and returns, leaving initialized
                // false. It is up to the host to check Initialized afterwards.
                if (!configSettings.LoadProperties())
                {
                    String errors = configSettings.GetAllErrorMessages();
                    String message = String.Format(Resources.ErrorMsg_SeldaNorConfigLoadError, errors);
                    log.Error("Error loading SeldaNor.properties, closing application.\n" + errors);
                    WinformUtil.ShowAlertMessageBox(GetFormTitle("Configuration Error"), message);
                    return;
                }

                String missingProps;
                if (!configSettings.ValidateSystemProps(out missingProps))
                {
                    log.Error("Required SeldaNor system properties are invalid/missing, closing application");
                    WinformUtil.ShowMissingPropertyAlert(missingProps, GetFormTitle("Configuration Error"));
                    return;
                }

                // Subscribers see the settings only after they have loaded and the required
                // properties have validated.
                ConfigSettingsValidated(configSettings);

                // A proxy failure is only reported. Loading carries on, because the proxy is not
                // treated as fatal.
                if (!HttpProxyUtil.Init(configSettings))
                {
                    String proxyMessage = Resources.ResourceManager.GetString("ErrorMsg_ProxyConfiguration");
                    log.Error("Proxy config issue:\n\t" + HttpProxyUtil.ErrorMessage);
                    WinformUtil.ShowAlertMessageBox(GetFormTitle("Configuration Error"), proxyMessage);
                }

                log.Debug("cocode from system properties = " + configSettings.Cocode);

                try
                {
                    // The settings folder must exist before the settings XML files inside it are
                    // read or created.
                    String userSettingsFolder = configSettings.GetUserSettingsFolder();
                    log.Debug("Usersettings folder " + userSettingsFolder);
                    if (!Directory.Exists(userSettingsFolder))
                    {
                        Directory.CreateDirectory(userSettingsFolder);
                    }
                    // Any exception from folder creation or settings reading is caught below as a
                    // user-settings error. Folder creation failures that do not throw are only
                    // logged inside CheckAndCreateFolders.
                    CheckAndCreateFolders(configSettings);
                    // The configured alert flags are passed to the reader alongside the XML path.
                    optionsForm.SubrogationOptions = AFSubroSettings.ReadSubroSettingsFromXml(configSettings.GetSubroSettingsPath(), configSettings.SubroAlertNoCase, configSettings.SubroAlertOneCase);
                    optionsForm.SubroSettingsPath = configSettings.GetSubroSettingsPath();
                    userSettings = AFUserSettings.ReadUserSettingsFromXml(configSettings.GetUserSettingsPath());
                }
                catch (Exception ex)
                {
                    String message = String.Format(Resources.ErrorMsg_UserSettingsError, ex.Message);
                    log.Error("Error reading/creating subro settings", ex);
                    WinformUtil.ShowAlertMessageBox(GetFormTitle("Configuration Error"), message);
                    return;
                }

                String dataRootFolder = configSettings.DataRootFolder;
                try
                {
                    // settingsMgr is replaced here. If reading fails, Load returns with
                    // initialized false, and the default manager from the constructor stays in
                    // place.
                    settingsMgr = AFSettingsManager.ReadAFSettingsFromXml(dataRootFolder);
                }
                catch (FileNotFoundException ex)
                {
                    log.Error("Error reading document types - File Not Found", ex);
                    WinformUtil.ShowAlertMessageBox(GetFormTitle("Configuration Error"), Resources.ErrorMsg_DocTypeMgrFileNotFound);
                    return;
                }
                catch (Exception ex)
                {
                    log.Error("Unexpected exception reading DORNEVAN settings XML", ex);
                    WinformUtil.ShowAlertMessageBox(GetFormTitle("Configuration Error"), Resources.ErrorMsg_DocTypeMgrException);
                    return;
                }

                initStatusBar();
                StatusBarReady("");
            }

            // It is reached only after every configuration step has succeeded, or in design mode.
            initialized = true;

            List<AFDocumentType> subroDocTypes = settingsMgr.GetDocumentTypesByDomain(ApplicationDomain.SUBROGATION, ApplicationSubDomain.LEGACY);
            // Items are appended rather than replaced, so running Load a second time would list
            // each document type twice.
            comboBox_SubroEvidenceType.Items.AddRange(subroDocTypes.ToArray());
            comboBox_SubroEvidenceType.ValueMember = "DocumentType";
            comboBox_SubroEvidenceType.DisplayMember = "DocumentDescription";

            // Checking a radio button here runs its change handling, so the saved domain decides
            // the first tab shown.
            if (userSettings.Domain.Equals(ApplicationDomain.ARBITRATION))
            {
                radioButton_Arbitration.Checked = true;
            }
            else
            {
                radioButton_ESubro.Checked = true;
            }

            // FindForm returns null if the control has no parent form when Load runs, and reading
            // Icon would then throw.
            Icon icon = this.FindForm().Icon;

            selectEvidTypesForm.Icon = icon;
            // The caption method is handed over, so the dialogs can prefix their own later
            // captions the same way.
            selectEvidTypesForm.DialogCaptionMethod = GetFormTitle;
            // The prefix is added to each dialog's current title. It is applied once per Load, so
            // a repeated Load would stack the prefix.
            selectEvidTypesForm.Text = GetFormTitle(selectEvidTypesForm.Text);

            subroMatchingCasesForm.Icon = icon;
            subroMatchingCasesForm.DialogCaptionMethod = GetFormTitle;
            subroMatchingCasesForm.Text = GetFormTitle(subroMatchingCasesForm.Text);

            selectDeclaredEvidForm.Icon = icon;
            selectDeclaredEvidForm.DialogCaptionMethod = GetFormTitle;
            selectDeclaredEvidForm.Text = GetFormTitle(selectDeclaredEvidForm.Text);

            arbMatchingCasesForm.Icon = icon;
            arbMatchingCasesForm.DialogCaptionMethod = GetFormTitle;
            arbMatchingCasesForm.Text = GetFormTitle(arbMatchingCasesForm.Text);

            trsSelectPredefTypesForm.Icon = icon;
            trsSelectPredefTypesForm.DialogCaptionMethod = GetFormTitle;
            trsSelectPredefTypesForm.Text = GetFormTitle(trsSelectPredefTypesForm.Text);

            trsSelectEvidenceTypesForm.Icon = icon;
            trsSelectEvidenceTypesForm.DialogCaptionMethod = GetFormTitle;
            trsSelectEvidenceTypesForm.Text = GetFormTitle(trsSelectEvidenceTypesForm.Text);

            optionsForm.Icon = icon;
            optionsForm.Text = GetFormTitle(optionsForm.Text);

            subroNetworkTimeoutForm.Icon = icon;
            subroNetworkTimeoutForm.Text = GetFormTitle(subroNetworkTimeoutForm.Text);

            trsNoCasesFoundForm.Icon = icon;
            trsNoCasesFoundForm.Text = GetFormTitle(trsNoCasesFoundForm.Text);

            trsDialogResultForm.Icon = icon;
            trsDialogResultForm.Text = GetFormTitle(trsDialogResultForm.Text);

            AboutBox.Icon = icon;

            log.Debug("MainFormControl_Load event ending...");
        }

        /// <summary>
        /// Makes sure the spool, retry, cancel print and fail folders exist, creating them where missing.
        /// </summary>
        /// <param name="settings">The loaded configuration settings.</param>
        private void CheckAndCreateFolders(AFConfigSettings settings)
        {
            log.Debug("spool folder path = " + settings.SpoolFolder);
            if (!Directory.Exists(settings.SpoolFolder))
            {
                log.Info("Spool folder does not exist, attempting to create " + settings.SpoolFolder);
                // The directory is created from the sanitised path, but the existence checks use
                // the raw path. If sanitising changes the path, the check below fails and the
                // method stops.
                Directory.CreateDirectory(Sanitizer.SanitizeFileName(settings.SpoolFolder));
            }
            // The check runs again because creation might not produce the path that was checked.
            // When that happens the rest of the folders are skipped.
            if (!Directory.Exists(settings.SpoolFolder))
            {
                log.Error("Spool folder path did not exist, and to create Spool folder path " + settings.SpoolFolder);
                return;
            }

            log.Debug("Retry folder path = " + settings.RetryFolder);
            if (!Directory.Exists(settings.RetryFolder))
            {
                log.Info("Retry folder does not exist, attempting to create " + settings.RetryFolder);
                Directory.CreateDirectory(Sanitizer.SanitizeFileName(settings.RetryFolder));
            }
            if (!Directory.Exists(settings.RetryFolder))
            {
                log.Error("Retry folder path did not exist, and to create Retry folder path " + settings.RetryFolder);
                return;
            }

            log.Debug("CancelPrint folder path = " + settings.CancelPrintFolder);
            if (!Directory.Exists(settings.CancelPrintFolder))
            {
                log.Info("CancelPrint folder does not exist, attempting to create " + settings.CancelPrintFolder);
                Directory.CreateDirectory(Sanitizer.SanitizeFileName(settings.CancelPrintFolder));
            }
            if (!Directory.Exists(settings.CancelPrintFolder))
            {
                log.Error("CancelPrint folder path did not exist, and to create CancelPrint folder path " + settings.CancelPrintFolder);
                return;
            }

            log.Debug("Fail folder path = " + settings.FailFolder);
            if (!Directory.Exists(settings.FailFolder))
            {
                log.Info("Fail folder does not exist, attempting to create " + settings.FailFolder);
                Directory.CreateDirectory(Sanitizer.SanitizeFileName(settings.FailFolder));
            }
            if (!Directory.Exists(settings.FailFolder))
            {
                log.Error("Fail folder path did not exist, and to create FailFolder folder path " + settings.FailFolder);
            }
        }

        private void menuItem_SwitchApplication_Click(object sender, EventArgs e)
        {
            log.Trace("menuItem_SwitchApplication_Click event fired");
            // This toggles between the two domains through the radio buttons, so the same handling
            // runs as when the user clicks a radio button directly.
            if (radioButton_ESubro.Checked)
            {
                radioButton_Arbitration.Checked = true;
            }
            else
            {
                radioButton_ESubro.Checked = true;
            }
        }

        private void menuItem_SubroSelectMultiple_Click(object sender, EventArgs e)
        {
            log.Trace("menuItem_SubroSelectMultiple_Click event fired");
            subroSelectMultiple();
        }
    }
}
