/*
 * Asks which predefined evidence item of a TRS case a document belongs to and hands the choice to
 * the parent through the TrsSendDocument event. Load resets the result flags, requires TrsCase,
 * and fills the list from its PredefinedEvidence, showing a warning label when there is none. Send
 * raises the event synchronously and closes only if the handler reports the document as sent;
 * otherwise the form stays open for another try. FormClosing then marks every close that did not
 * follow a successful send as cancelled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Properties;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// TRS dialog for one (scanned or printed) document: the user attaches it to one of the
    /// evidence items predefined in the TRS case. Send raises TrsSendDocument; the form closes
    /// once the parent has sent the document. Like SelectEvidenceForm it reports FormCancelled
    /// and WorkComplete.
    /// </summary>
    public class SelectPredefinedEvidenceForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(SelectPredefinedEvidenceForm));

        private IContainer components;
        private Label label_CaseInfo;
        private Label label_NoDataMsg;
        private ListBox listBox_PredefEvidence;
        private Button button_SendDoc;
        private Button button_Cancel;
        /// <summary>
        /// Set only after a successful send. FormClosing reads it to decide FormCancelled.
        /// </summary>
        private bool formAccepted;

        public bool WorkComplete { get; set; }
        public bool FormCancelled { get; set; }

        /// <summary>
        /// The selected TRS case; its PredefinedEvidence is listed.
        /// </summary>
        public TrsArbitrationCase TrsCase { get; set; }

        public DialogCaptionSetterType DialogCaptionMethod { get; set; }

        /// <summary>
        /// The empty delegate lets the event be raised without a subscriber.
        /// </summary>
        public event TrsSendDocumentEventHandler TrsSendDocument = delegate { };

        public SelectPredefinedEvidenceForm()
        {
            InitializeComponent();
        }

        private void SelectPredefinedEvidenceForm_Load(object sender, EventArgs e)
        {
            log.Trace("SelectPredefinedEvidenceForm_Load");
            // These are reset on each Load, so a form shown again does not report the previous
            // run's result.
            WorkComplete = false;
            FormCancelled = false;
            formAccepted = false;
            if (TrsCase == null)
            {
                // This is thrown from Load, so the caller must set TrsCase before showing the
                // form.
                throw new InvalidOperationException("Form initialization error. You must have at least 1 TRS case selected.");
            }
            label_CaseInfo.Text = TrsCase.YourInsuredFormatted + "    " + TrsCase.ClaimNumberFormatted + "    "
                + TrsCase.LossState + "    " + TrsCase.LossDateFormatted;

            listBox_PredefEvidence.Items.Clear();
            foreach (PredefinedEvidenceItem item in TrsCase.PredefinedEvidence)
            {
                listBox_PredefEvidence.Items.Add(item);
            }
            label_NoDataMsg.Text = Resources.WarningMsg_TrsNoEvidenceFiles;
            // The warning shows only when the case has no predefined evidence.
            label_NoDataMsg.Visible = listBox_PredefEvidence.Items.Count == 0;
            listBox_PredefEvidence.Select();
        }

        private void listBox_PredefEvidence_Format(object sender, ListControlConvertEventArgs e)
        {
            // Each item shows its evidence types and the description the user gave it.
            var item = (PredefinedEvidenceItem)e.ListItem;
            // For types X and description Y this gives "X - Y", and an empty or null description
            // gives just "X". Format is raised because FormattingEnabled is set.
            e.Value = item.EnumeratedDocTypes + (string.IsNullOrEmpty(item.UserDescription) ? string.Empty : " - " + item.UserDescription);
        }

        private void button_SendDoc_Click(object sender, EventArgs e)
        {
            var selected = listBox_PredefEvidence.SelectedItem as PredefinedEvidenceItem;
            if (selected == null)
            {
                WinformUtil.ShowAlertMessageBox(DialogCaptionMethod("No Evidence Selected"),
                    "Please select the predefined evidence this document belongs to.");
                listBox_PredefEvidence.Select();
                return;
            }

            var sendDocArgs = new TrsSendDocumentEventArgs();
            sendDocArgs.TrsCase = TrsCase;
            sendDocArgs.PredefinedEvidence = selected;
            sendDocArgs.AllPredefinedEvidence = TrsCase.PredefinedEvidence;
            // No evidence files are passed from this form.
            sendDocArgs.EvidenceFiles = null;
            // The event is raised synchronously. The handler must set DocumentSent, and
            // CloseApplication, which is copied to WorkComplete, before returning. While
            // DocumentSent is false the form stays open.
            TrsSendDocument(this, sendDocArgs);
            if (sendDocArgs.DocumentSent)
            {
                WorkComplete = sendDocArgs.CloseApplication;
                formAccepted = true;
                Close();
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SelectPredefinedEvidenceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, Esc and the title-bar close all reach here with formAccepted false, so they
            // count as cancelled.
            FormCancelled = !formAccepted;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label_CaseInfo = new Label();
            label_NoDataMsg = new Label();
            listBox_PredefEvidence = new ListBox();
            button_SendDoc = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            label_CaseInfo.AutoSize = true;
            label_CaseInfo.Location = new System.Drawing.Point(12, 12);
            label_CaseInfo.Name = "label_CaseInfo";
            label_NoDataMsg.AutoSize = true;
            label_NoDataMsg.Location = new System.Drawing.Point(12, 290);
            label_NoDataMsg.Name = "label_NoDataMsg";
            listBox_PredefEvidence.FormattingEnabled = true;
            listBox_PredefEvidence.Location = new System.Drawing.Point(12, 36);
            listBox_PredefEvidence.Name = "listBox_PredefEvidence";
            listBox_PredefEvidence.Size = new System.Drawing.Size(500, 238);
            listBox_PredefEvidence.TabIndex = 0;
            listBox_PredefEvidence.Format += listBox_PredefEvidence_Format;
            button_SendDoc.Location = new System.Drawing.Point(356, 306);
            button_SendDoc.Name = "button_SendDoc";
            button_SendDoc.Size = new System.Drawing.Size(75, 23);
            button_SendDoc.TabIndex = 1;
            button_SendDoc.Text = "Send";
            button_SendDoc.Click += button_SendDoc_Click;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new System.Drawing.Point(437, 306);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(75, 23);
            button_Cancel.TabIndex = 2;
            button_Cancel.Text = "Cancel";
            button_Cancel.Click += button_Cancel_Click;
            AcceptButton = button_SendDoc;
            CancelButton = button_Cancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(524, 341);
            Controls.Add(label_CaseInfo);
            Controls.Add(label_NoDataMsg);
            Controls.Add(listBox_PredefEvidence);
            Controls.Add(button_SendDoc);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectPredefinedEvidenceForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Attach To Predefined Evidence";
            Load += SelectPredefinedEvidenceForm_Load;
            FormClosing += SelectPredefinedEvidenceForm_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
