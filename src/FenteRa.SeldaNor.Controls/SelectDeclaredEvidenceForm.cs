/*
 * The caller fills DeclaredEvidenceItems and sets the claim, docket and role text, then shows the
 * form. Load rebuilds the checked list with one row per item in list order, so row i stands for
 * DeclaredEvidenceItems[i], and OK depends on that match to copy the ticks back. The result lives
 * on the items themselves, in Selected and OrderId, for other code to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Properties;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// OLF dialog listing the evidence declared for the selected arbitration case. The user ticks
    /// the items this document answers. OK numbers the ticked items (OrderId 1..n, earlier picks
    /// first); Cancel changes nothing.
    /// </summary>
    public class SelectDeclaredEvidenceForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(SelectDeclaredEvidenceForm));

        private IContainer components;
        private Label label_CaseInfo;
        private Label label_NoDataMsg;
        private CheckedListBox checkedListBox_DeclEvidence;
        private Button button_Ok;
        private Button button_Cancel;

        /// <summary>
        /// The declared evidence of the case, filled by the caller; always the same list.
        /// </summary>
        public BindingList<DeclaredEvidenceItem> DeclaredEvidenceItems { get; private set; }

        public string ClaimNumber { get; set; }
        public string DocketNumber { get; set; }
        public string Role { get; set; }

        public DialogCaptionSetterType DialogCaptionMethod { get; set; }

        public SelectDeclaredEvidenceForm()
        {
            InitializeComponent();
            DeclaredEvidenceItems = new BindingList<DeclaredEvidenceItem>();
        }

        /// <summary>
        /// Empties the list in place rather than replacing it, so code that holds a reference to
        /// DeclaredEvidenceItems stays valid.
        /// </summary>
        public void ClearDeclaredEvidence()
        {
            DeclaredEvidenceItems.Clear();
        }

        private void SelectDeclaredEvidenceForm_Load(object sender, EventArgs e)
        {
            log.Trace("SelectDeclaredEvidenceForm_Load");
            label_CaseInfo.Text = "Case ID: " + DocketNumber + "    Claim number: " + ClaimNumber + "    Role: " + Role;

            checkedListBox_DeclEvidence.Items.Clear();
            foreach (DeclaredEvidenceItem item in DeclaredEvidenceItems)
            {
                // Each row is the type, then " - " and the description only when the description
                // is non-empty, then the received date in brackets. A row starts ticked when its
                // item is already Selected.
                checkedListBox_DeclEvidence.Items.Add(item.EvidenceTypeDescr + (item.Description.Length > 0 ? " - " + item.Description : string.Empty)
                    + " (" + item.DocumentReceivedFormatted + ")", item.Selected);
            }
            label_NoDataMsg.Text = Resources.ErrorMsg_NoDeclEvidFound;
            // The message label and the list share the same area, so exactly one of them is shown,
            // chosen by whether the list has any items.
            label_NoDataMsg.Visible = DeclaredEvidenceItems.Count == 0;
            checkedListBox_DeclEvidence.Visible = DeclaredEvidenceItems.Count > 0;
            checkedListBox_DeclEvidence.Select();
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // Items ticked before keep their order; newly ticked ones follow in list order.
            for (int i = 0; i < DeclaredEvidenceItems.Count; i++)
            {
                // Rows are matched to items by index as Load added them, so the item list must not
                // change while the form is open.
                DeclaredEvidenceItems[i].Selected = checkedListBox_DeclEvidence.GetItemChecked(i);
            }
            int orderId = 1;
            foreach (DeclaredEvidenceItem item in DeclaredEvidenceItems.Where(o => o.Selected)
                .OrderBy(o => o.OrderId == 0 ? int.MaxValue : o.OrderId).ToList())
            {
                item.OrderId = orderId++;
            }
            foreach (DeclaredEvidenceItem item in DeclaredEvidenceItems.Where(o => !o.Selected))
            {
                // An unticked item drops back to 0, so if it is ticked again later it counts as a
                // new pick and goes last.
                item.OrderId = 0;
            }
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // The ticks live only in the list box until OK copies them, so closing here leaves
            // every item as it was.
            Close();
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
            checkedListBox_DeclEvidence = new CheckedListBox();
            button_Ok = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            label_CaseInfo.AutoSize = true;
            label_CaseInfo.Location = new System.Drawing.Point(12, 12);
            label_CaseInfo.Name = "label_CaseInfo";
            label_NoDataMsg.Location = new System.Drawing.Point(12, 40);
            label_NoDataMsg.Name = "label_NoDataMsg";
            label_NoDataMsg.Size = new System.Drawing.Size(500, 60);
            checkedListBox_DeclEvidence.CheckOnClick = true;
            checkedListBox_DeclEvidence.Location = new System.Drawing.Point(12, 36);
            checkedListBox_DeclEvidence.Name = "checkedListBox_DeclEvidence";
            checkedListBox_DeclEvidence.Size = new System.Drawing.Size(500, 244);
            checkedListBox_DeclEvidence.TabIndex = 0;
            button_Ok.Location = new System.Drawing.Point(356, 292);
            button_Ok.Name = "button_Ok";
            button_Ok.Size = new System.Drawing.Size(75, 23);
            button_Ok.TabIndex = 1;
            button_Ok.Text = "OK";
            button_Ok.Click += button_Ok_Click;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new System.Drawing.Point(437, 292);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(75, 23);
            button_Cancel.TabIndex = 2;
            button_Cancel.Text = "Cancel";
            button_Cancel.Click += button_Cancel_Click;
            AcceptButton = button_Ok;
            CancelButton = button_Cancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(524, 327);
            Controls.Add(label_CaseInfo);
            Controls.Add(label_NoDataMsg);
            Controls.Add(checkedListBox_DeclEvidence);
            Controls.Add(button_Ok);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectDeclaredEvidenceForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Select Declared Evidence";
            Load += SelectDeclaredEvidenceForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
