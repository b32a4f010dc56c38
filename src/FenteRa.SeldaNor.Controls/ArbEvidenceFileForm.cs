/*
 * Shows a modal dialog with an arbitration case's claim number, case id and role, and lets the
 * user assign evidence files to the case's declared evidence types in an embedded
 * EvidenceFileControl before sending them. The caller sets SelectedCase, ValidFileTypes,
 * DeclaredEvidenceItems and SelectedEvidenceFiles, then calls Initialize before showing the form.
 * Load fills the labels and reloads the control's type and file lists. Send validates the file
 * assignments, raises OlfSendDocument with the case and files, and closes the form. Cancelled
 * reports whether that send path was not completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Model;

namespace FenteRa.SeldaNor.Controls
{
    public class ArbEvidenceFileForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(ArbEvidenceFileForm));

        /// <summary>
        /// Set true only after OlfSendDocument has been raised. Load and Cancel reset it to false,
        /// so Cancelled is true for every other way the form closes, including Escape through
        /// CancelButton and the window's close box.
        /// </summary>
        private bool formAccepted;

        private IContainer components;

        private EvidenceFileControl evidenceFileControl_Olf;
        private Label label_Heading;
        private Label label_SubHeading1;
        private Button button_Cancel;
        private Button button_SendDoc;
        private Label label_Role;
        private Label label_CaseRefNumber;
        private Label label_ClaimNumber;
        private Label label_Info3;
        private Label label_Info2;
        private Label label_Info1;

        public bool Cancelled
        {
            get { return !formAccepted; }
        }

        public ArbitrationCase SelectedCase { get; set; }

        public string SelectedEvidenceFiles { get; set; }

        /// <summary>
        /// The empty delegate lets the send handler raise the event without a null check when
        /// nobody has subscribed.
        /// </summary>
        public event FenteRa.SeldaNor.Controls.Events.OlfSendDocumentEventHandler OlfSendDocument = delegate { };

        public List<AFFileType> ValidFileTypes { get; set; }

        public List<DeclaredEvidenceItem> DeclaredEvidenceItems { get; set; }

        public string FormTitlePrefix
        {
            get { return evidenceFileControl_Olf.FormTitlePrefix; }
            set { evidenceFileControl_Olf.FormTitlePrefix = value; }
        }

        public string Cocode
        {
            get { return evidenceFileControl_Olf.Cocode; }
            set { evidenceFileControl_Olf.Cocode = value; }
        }

        public string Guid
        {
            get { return evidenceFileControl_Olf.Guid; }
            set { evidenceFileControl_Olf.Guid = value; }
        }

        public string SpoolFolderPath
        {
            get { return evidenceFileControl_Olf.SpoolFolderPath; }
            set { evidenceFileControl_Olf.SpoolFolderPath = value; }
        }

        public ArbEvidenceFileForm()
        {
            InitializeComponent();

            // This must come after InitializeComponent, which sets the heading to "Evidence
            // Types"; it overrides that value.
            this.evidenceFileControl_Olf.DocTypesHeading = "Declared Evidence Types";
        }

        private void ArbEvidenceFileForm_Load(object sender, EventArgs e)
        {
            log.Trace("ArbEvidenceFileForm_Load...");

            formAccepted = false;

            this.label_ClaimNumber.Text = this.SelectedCase.ClaimNumberFormatted;
            this.label_CaseRefNumber.Text = this.SelectedCase.CaseIdFormatted;
            // SelectedCase must be set before the form loads, and the cast needs it to be an
            // OlfArbitrationCase, or Load throws.
            this.label_Role.Text = ((OlfArbitrationCase)this.SelectedCase).YourRole;

            // The lists are rebuilt only if Initialize succeeded. The evidence types built here
            // from DeclaredEvidenceItems replace the empty list that Initialize passed in.
            if (this.evidenceFileControl_Olf.Initialized)
            {
                List<EvidenceType> declaredEvidenceTypeList = new List<EvidenceType>();

                foreach (DeclaredEvidenceItem declaredEvidenceItem in this.DeclaredEvidenceItems)
                {
                    // Id holds the declared evidence id, not the document type code.
                    // OriginalUserDescription keeps the text the user declared, separate from the
                    // document type description.
                    EvidenceType et = new EvidenceType
                    {
                        Id = declaredEvidenceItem.DeclaredEvidenceId,
                        Code = declaredEvidenceItem.EvidenceType.DocumentType,
                        Description = declaredEvidenceItem.EvidenceType.DocumentDescription,
                        OriginalUserDescription = declaredEvidenceItem.Description,
                        DocumentReceivedStatus = declaredEvidenceItem.DocumentReceived
                    };

                    declaredEvidenceTypeList.Add(et);
                }

                // Order by received status, then by description
                List<EvidenceType> evidenceTypeList = declaredEvidenceTypeList
                    .OrderBy(o => o.DocumentReceivedStatus)
                    .ThenBy(o => o.Description)
                    .ToList();

                // The types are sorted ascending by received status, with ties ordered by
                // Description, before both lists are loaded into the control.
                this.evidenceFileControl_Olf.ReloadEvidenceTypeList(evidenceTypeList);
                this.evidenceFileControl_Olf.ReloadFileList(this.SelectedEvidenceFiles);
            }

            // With no files, Send stays disabled and focus starts on Cancel instead.
            this.button_SendDoc.Enabled = (this.evidenceFileControl_Olf.GetFileCount() > 0);
            if (this.button_SendDoc.Enabled)
            {
                this.button_SendDoc.Select();
            }
            else
            {
                this.button_Cancel.Select();
            }
        }

        /// <summary>
        /// Call this before showing the form, so that Load sees the control as initialized. An
        /// exception is logged and swallowed, and the control stays uninitialized, so Load skips
        /// reloading its lists.
        /// </summary>
        public void Initialize()
        {
            if (!this.evidenceFileControl_Olf.Initialized)
            {
                // Leave the rendering control to load the evidence type control for performance reasons
                List<EvidenceType> evidenceTypeList = new List<EvidenceType>();

                try
                {
                    this.evidenceFileControl_Olf.Initialize(this.ValidFileTypes, evidenceTypeList, this.SelectedEvidenceFiles);
                }
                catch (Exception ex)
                {
                    log.Error("Exception initializing the TRS EvidenceFileControl", ex);
                }
            }
        }

        private void ArbEvidenceFileForm_Shown(object sender, EventArgs e)
        {
            if (this.evidenceFileControl_Olf.GetFileCount() > 0)
            {
                if (this.evidenceFileControl_Olf.AllFilesInvalid())
                {
                    // BeginInvoke puts off the alert until after Shown returns, so it opens over
                    // the visible form.
                    this.BeginInvoke((MethodInvoker)(() =>
                        {
                            WinformUtil.ShowNoValidEvidenceAlert(this.FormTitlePrefix + "No Valid Evidence Files");
                        }
                    ));
                }
            }
        }

        private void Button_SendDocument_Click(object sender, EventArgs e)
        {
            log.Info("button_OlfSendDoc_Click event fired");

            // Disabling the controls blocks a second click while validation runs and the event is
            // raised. On a failed check, the validation code re-enables the evidence control
            // itself.
            this.button_SendDoc.Enabled = false;
            this.button_Cancel.Enabled = false;
            this.evidenceFileControl_Olf.Enabled = false;

            if (this.ValidateOlfRequiredItems())
            {
                log.Debug("All OLF required items are valid");

                OlfSendDocumentEventArgs arg = new OlfSendDocumentEventArgs
                {
                    OlfCase = this.SelectedCase as OlfArbitrationCase,
                    EvidenceFiles = this.evidenceFileControl_Olf.GetEvidenceFiles()
                };

                // Handlers run synchronously before the form closes. If one throws, formAccepted
                // stays false and the form stays open.
                this.OlfSendDocument(this, arg);

                this.formAccepted = true;
                this.Close();
            }

            this.button_SendDoc.Enabled = true;
            this.button_Cancel.Enabled = true;
        }

        /// <summary>
        /// Files with IsValid false are skipped. The check stops at the first valid file that has
        /// no evidence types assigned, or that has any assignment whose IsValid is false. It then
        /// shows an alert and selects that file. For example, with the files [invalid, valid with
        /// no types], the "No Evidence Type Specified" alert names the second file.
        /// </summary>
        private bool ValidateOlfRequiredItems()
        {
            bool readyToSubmit = true;
            bool atLeastOneValidFile = false;

            foreach (EvidenceFile evidenceFile in this.evidenceFileControl_Olf.GetEvidenceFiles())
            {
                if (evidenceFile.IsValid)
                {
                    atLeastOneValidFile = true;

                    // check if both the document type and evidence description have been set
                    if (evidenceFile.EvidenceDescrDocTypes.Count > 0)
                    {
                        if (evidenceFile.EvidenceDescrDocTypes.Where(o => o.IsValid == false).ToList().Count > 0)
                        {
                            readyToSubmit = false;
                            WinformUtil.ShowOtherDescrNotValidAlert(this.FormTitlePrefix + "Evidence Description Error", evidenceFile.FileName);
                            this.evidenceFileControl_Olf.Enabled = true;
                            this.evidenceFileControl_Olf.SetSelectedFile(evidenceFile);
                            this.evidenceFileControl_Olf.SetFocusOnFileList();
                            break;
                        }
                    }
                    else
                    {
                        readyToSubmit = false;
                        WinformUtil.ShowEvidenceTypeMissingAlert(this.FormTitlePrefix + "No Evidence Type Specified", evidenceFile.FileName);
                        this.evidenceFileControl_Olf.Enabled = true;
                        this.evidenceFileControl_Olf.SetSelectedFile(evidenceFile);
                        this.evidenceFileControl_Olf.SetFocusOnFileList();
                        break;
                    }
                }
            }

            // This also applies when the file list is empty or every file is invalid. In that case
            // the first file, index 0, is selected.
            if (!atLeastOneValidFile)
            {
                readyToSubmit = false;
                WinformUtil.ShowNoValidEvidenceAlert(this.FormTitlePrefix + "No Valid Evidence Files");
                this.evidenceFileControl_Olf.Enabled = true;
                this.evidenceFileControl_Olf.SetSelectedFile(0);
                this.evidenceFileControl_Olf.SetFocusOnFileList();
            }

            return readyToSubmit;
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            this.formAccepted = false;
            this.Close();
        }

        /// <summary>
        /// Send is disabled only when the last file is removed. This handler never re-enables it.
        /// </summary>
        private void EvidenceFileControl_Olf_EvidenceFileDeleted(object sender, EvidenceFileDeletedEventArgs e)
        {
            if (this.evidenceFileControl_Olf.GetFileCount() == 0)
            {
                this.button_SendDoc.Enabled = false;
                this.button_Cancel.Select();
            }
        }

        /// <summary>
        /// Disposes the container of designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter fires Send through AcceptButton. The Cancel button's DialogResult.Cancel closes a
        /// modal dialog alongside its own Click handler. The evidence control is first in tab order
        /// but is not itself a tab stop.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Heading = new System.Windows.Forms.Label();
            this.label_SubHeading1 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_SendDoc = new System.Windows.Forms.Button();
            this.label_Role = new System.Windows.Forms.Label();
            this.label_CaseRefNumber = new System.Windows.Forms.Label();
            this.label_ClaimNumber = new System.Windows.Forms.Label();
            this.label_Info3 = new System.Windows.Forms.Label();
            this.label_Info2 = new System.Windows.Forms.Label();
            this.label_Info1 = new System.Windows.Forms.Label();
            this.evidenceFileControl_Olf = new FenteRa.SeldaNor.Controls.EvidenceFileControl();
            this.SuspendLayout();

            // 
            // label_Heading
            // 
            this.label_Heading.AutoSize = true;
            this.label_Heading.Font = new System.Drawing.Font("Arial", 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Heading.Location = new System.Drawing.Point(9, 13);
            this.label_Heading.Name = "label_Heading";
            this.label_Heading.Size = new System.Drawing.Size(252, 19);
            this.label_Heading.TabIndex = 1;
            this.label_Heading.Text = "Arbitration Case Evidence Items";
            // 
            // label_SubHeading1
            // 
            this.label_SubHeading1.AutoSize = true;
            this.label_SubHeading1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SubHeading1.Location = new System.Drawing.Point(10, 35);
            this.label_SubHeading1.Name = "label_SubHeading1";
            this.label_SubHeading1.Size = new System.Drawing.Size(414, 16);
            this.label_SubHeading1.TabIndex = 2;
            this.label_SubHeading1.Text = "The following evidence file(s) need to be assigned to declared evidence";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(670, 405);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 14;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // button_SendDoc
            // 
            this.button_SendDoc.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_SendDoc.Location = new System.Drawing.Point(512, 405);
            this.button_SendDoc.Name = "button_SendDoc";
            this.button_SendDoc.Size = new System.Drawing.Size(135, 23);
            this.button_SendDoc.TabIndex = 13;
            this.button_SendDoc.Text = "Send Document(s)";
            this.button_SendDoc.UseVisualStyleBackColor = true;
            this.button_SendDoc.Click += new System.EventHandler(this.Button_SendDocument_Click);
            // 
            // label_Role
            // 
            this.label_Role.AutoSize = true;
            this.label_Role.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Role.Location = new System.Drawing.Point(144, 90);
            this.label_Role.Name = "label_Role";
            this.label_Role.Size = new System.Drawing.Size(37, 16);
            this.label_Role.TabIndex = 20;
            this.label_Role.Text = "[role]";
            // 
            // label_CaseRefNumber
            // 
            this.label_CaseRefNumber.AutoSize = true;
            this.label_CaseRefNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_CaseRefNumber.Location = new System.Drawing.Point(144, 74);
            this.label_CaseRefNumber.Name = "label_CaseRefNumber";
            this.label_CaseRefNumber.Size = new System.Drawing.Size(105, 16);
            this.label_CaseRefNumber.TabIndex = 19;
            this.label_CaseRefNumber.Text = "[caseref number]";
            // 
            // label_ClaimNumber
            // 
            this.label_ClaimNumber.AutoSize = true;
            this.label_ClaimNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClaimNumber.Location = new System.Drawing.Point(144, 58);
            this.label_ClaimNumber.Name = "label_ClaimNumber";
            this.label_ClaimNumber.Size = new System.Drawing.Size(94, 16);
            this.label_ClaimNumber.TabIndex = 18;
            this.label_ClaimNumber.Text = "[claim number]";
            // 
            // label_Info3
            // 
            this.label_Info3.AutoSize = true;
            this.label_Info3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Info3.Location = new System.Drawing.Point(26, 90);
            this.label_Info3.Name = "label_Info3";
            this.label_Info3.Size = new System.Drawing.Size(38, 16);
            this.label_Info3.TabIndex = 17;
            this.label_Info3.Text = "Role:";
            // 
            // label_Info2
            // 
            this.label_Info2.AutoSize = true;
            this.label_Info2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Info2.Location = new System.Drawing.Point(26, 74);
            this.label_Info2.Name = "label_Info2";
            this.label_Info2.Size = new System.Drawing.Size(77, 16);
            this.label_Info2.TabIndex = 16;
            this.label_Info2.Text = "AF Case Id:";
            // 
            // label_Info1
            // 
            this.label_Info1.AutoSize = true;
            this.label_Info1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Info1.Location = new System.Drawing.Point(26, 58);
            this.label_Info1.Name = "label_Info1";
            this.label_Info1.Size = new System.Drawing.Size(94, 16);
            this.label_Info1.TabIndex = 15;
            this.label_Info1.Text = "Claim Number:";
            // 
            // evidenceFileControl_Olf
            // 
            this.evidenceFileControl_Olf.BackColor = System.Drawing.Color.Transparent;
            this.evidenceFileControl_Olf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.evidenceFileControl_Olf.DocTypesHeading = "Evidence Types";
            this.evidenceFileControl_Olf.DocTypesLabelWidth = 400;
            this.evidenceFileControl_Olf.DocTypesMultiColumn = false;
            this.evidenceFileControl_Olf.EnableViewableByOthersCheckbox = false;
            this.evidenceFileControl_Olf.FormTitlePrefix = null;
            this.evidenceFileControl_Olf.Location = new System.Drawing.Point(15, 121);
            this.evidenceFileControl_Olf.Name = "evidenceFileControl_Olf";
            this.evidenceFileControl_Olf.Size = new System.Drawing.Size(730, 275);
            this.evidenceFileControl_Olf.TabIndex = 0;
            this.evidenceFileControl_Olf.TabStop = false;
            this.evidenceFileControl_Olf.EvidenceFileDeleted += new FenteRa.SeldaNor.Controls.Events.EvidenceFileDeletedEventHandler(this.EvidenceFileControl_Olf_EvidenceFileDeleted);
            // 
            // ArbEvidenceFileForm
            // 
            this.AcceptButton = this.button_SendDoc;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(767, 438);
            this.Controls.Add(this.label_Role);
            this.Controls.Add(this.label_CaseRefNumber);
            this.Controls.Add(this.label_ClaimNumber);
            this.Controls.Add(this.label_Info3);
            this.Controls.Add(this.label_Info2);
            this.Controls.Add(this.label_Info1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_SendDoc);
            this.Controls.Add(this.label_SubHeading1);
            this.Controls.Add(this.label_Heading);
            this.Controls.Add(this.evidenceFileControl_Olf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArbEvidenceFileForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Arbitration Case Evidence Items";
            this.Load += new System.EventHandler(this.ArbEvidenceFileForm_Load);
            this.Shown += new System.EventHandler(this.ArbEvidenceFileForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
