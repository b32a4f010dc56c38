/*
 * Lets the user tick evidence types and turns the ticked set into the numbered
 * SelectedEvidenceItems list. Each Load rebuilds the checked list from AFDocumentTypes and ticks
 * the types whose DocumentType matches the Code of an item already selected. OK refuses an empty
 * selection and keeps the form open. Otherwise it rebuilds SelectedEvidenceItems in place and
 * renumbers it. The caller sets AFDocumentTypes and DialogCaptionMethod before showing the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Events;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// Subro "Select Evidence Types" dialog: the user ticks one or more evidence types for the
    /// document. OK replaces SelectedEvidenceItems with the ticked types (descriptions already
    /// entered for a type are kept); Cancel leaves them as they were.
    /// </summary>
    public class SelectEvidenceTypesForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(SelectEvidenceTypesForm));

        private IContainer components;
        private Label label_Heading;
        private CheckedListBox checkedListBox_EvidenceTypes;
        private Button button_Ok;
        private Button button_Cancel;

        /// <summary>
        /// The selected evidence, numbered 1..n. It is always the same list, so a grid bound to it
        /// follows every change.
        /// </summary>
        public BindingList<EvidenceItem> SelectedEvidenceItems { get; private set; }

        /// <summary>
        /// The evidence types offered, set before each ShowDialog.
        /// </summary>
        public List<AFDocumentType> AFDocumentTypes { get; set; }

        /// <summary>
        /// Builds the alert caption from a title. It is called when OK is pressed with nothing
        /// ticked, so it must be set by then.
        /// </summary>
        public DialogCaptionSetterType DialogCaptionMethod { get; set; }

        public SelectEvidenceTypesForm()
        {
            InitializeComponent();
            SelectedEvidenceItems = new BindingList<EvidenceItem>();
            AFDocumentTypes = new List<AFDocumentType>();
        }

        /// <summary>
        /// After this, the next Load shows every type unticked.
        /// </summary>
        public void ClearSelectedEvidenceItems()
        {
            SelectedEvidenceItems.Clear();
        }

        private void SelectEvidenceTypesForm_Load(object sender, EventArgs e)
        {
            log.Trace("SelectEvidenceTypesForm_Load");
            // The list is built on every show, ticking the types already selected.
            checkedListBox_EvidenceTypes.Items.Clear();
            foreach (AFDocumentType docType in AFDocumentTypes)
            {
                // Matching is by code only. An item whose Code is not among the offered types is
                // not shown, and it stays in the list until OK drops it.
                bool isSelected = SelectedEvidenceItems.Any(o => o.Code == docType.DocumentType);
                checkedListBox_EvidenceTypes.Items.Add(docType, isSelected);
            }
            checkedListBox_EvidenceTypes.DisplayMember = "DocumentDescription";
            checkedListBox_EvidenceTypes.Select();
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // CheckedItems follows the list's order, which is the order of AFDocumentTypes.
            List<AFDocumentType> checkedTypes = checkedListBox_EvidenceTypes.CheckedItems.Cast<AFDocumentType>().ToList();
            if (checkedTypes.Count == 0)
            {
                WinformUtil.ShowAlertMessageBox(DialogCaptionMethod("No Evidence Type(s) Selected"),
                    "At least one evidence type must be selected before continuing.");
                checkedListBox_EvidenceTypes.Select();
                return;
            }

            // Types kept from before stay in their order with their descriptions; new ones follow
            // in list order.
            List<EvidenceItem> items = SelectedEvidenceItems.Where(o => checkedTypes.Any(t => t.DocumentType == o.Code)).ToList();
            foreach (AFDocumentType docType in checkedTypes)
            {
                // Kept types are skipped, so each type appears once.
                if (!items.Any(o => o.Code == docType.DocumentType))
                {
                    items.Add(new EvidenceItem { Code = docType.DocumentType, Name = docType.DocumentDescription });
                }
            }

            // Clearing and refilling the same BindingList, rather than assigning a new one, raises
            // list-changed events to anything bound to it.
            SelectedEvidenceItems.Clear();
            int id = 1;
            foreach (EvidenceItem item in items)
            {
                // Example: C (Id 1) and A (Id 2) were selected, and the list order is A, B, C. The
                // user unticks A and ticks B. Kept is [C], then B is appended, giving C = 1 and B
                // = 2.
                item.Id = id++;
                SelectedEvidenceItems.Add(item);
            }
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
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
            label_Heading = new Label();
            checkedListBox_EvidenceTypes = new CheckedListBox();
            button_Ok = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            label_Heading.AutoSize = true;
            label_Heading.Location = new System.Drawing.Point(12, 12);
            label_Heading.Name = "label_Heading";
            label_Heading.Text = "Select one or more evidence types for this document:";
            checkedListBox_EvidenceTypes.CheckOnClick = true;
            checkedListBox_EvidenceTypes.Location = new System.Drawing.Point(12, 34);
            checkedListBox_EvidenceTypes.Name = "checkedListBox_EvidenceTypes";
            checkedListBox_EvidenceTypes.Size = new System.Drawing.Size(400, 244);
            checkedListBox_EvidenceTypes.TabIndex = 0;
            button_Ok.Location = new System.Drawing.Point(256, 290);
            button_Ok.Name = "button_Ok";
            button_Ok.Size = new System.Drawing.Size(75, 23);
            button_Ok.TabIndex = 1;
            button_Ok.Text = "OK";
            button_Ok.Click += button_Ok_Click;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new System.Drawing.Point(337, 290);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(75, 23);
            button_Cancel.TabIndex = 2;
            button_Cancel.Text = "Cancel";
            button_Cancel.Click += button_Cancel_Click;
            AcceptButton = button_Ok;
            CancelButton = button_Cancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(424, 325);
            Controls.Add(label_Heading);
            Controls.Add(checkedListBox_EvidenceTypes);
            Controls.Add(button_Ok);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectEvidenceTypesForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Select Evidence Types";
            Load += SelectEvidenceTypesForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
