using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Model;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Properties;

namespace FenteRa.SeldaNor.Controls
{
    public partial class SelectEvidenceForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(SelectEvidenceForm));

        private bool formAccepted;
        private bool checkboxClicked;
        private IButtonControl parentAcceptButton;
        private readonly List<EvidenceDescription> evidenceDescrDocTypes;

        public bool WorkComplete { get; set; }
        public bool FormCancelled { get; set; }
        public string SendButtonText { get; set; }

        public TrsArbitrationCase TrsCase { get; set; }

        /// <summary>
        /// The set of allowable evidence types from which to choose.
        /// </summary>
        public List<AFDocumentType> EvidenceTypes { get; set; }

        public DialogCaptionSetterType DialogCaptionMethod { get; set; }

        protected string GetDialogCaption(string partialTitle)
        {
            // DialogCaptionMethod must be assigned before any alert is shown.
            return DialogCaptionMethod(partialTitle);
        }


        /// <summary>
        /// The empty delegate allows raising the event with no subscribers. DocumentSent then stays
        /// false and the form stays open.
        /// </summary>
        public event TrsSendDocumentEventHandler TrsSendDocument = delegate { };

        public SelectEvidenceForm()
        {
            InitializeComponent();
            evidenceDescrDocTypes = new List<EvidenceDescription>();
        }


        #region Form events

        private void SelectEvidenceForm_Load(Object sender, EventArgs e)
        {
            WorkComplete = false;
            FormCancelled = false;
            formAccepted = false;
            // Starting true lets the first keyboard toggle reach the ItemCheck logic.
            checkboxClicked = true;

            button_SendDoc.Text = SendButtonText;

            // Initialize supported checklist of TRS evidence types ONCE. 
            if (checkedListBox_EvidenceTypes.Items.Count == 0)
            {
                // Initialize the evidence type items checklist only once.
                initializeCheckBoxList();
            }

            // Clear any previous selections.
            checkedListBox_EvidenceTypes.SelectedItem = null;
            checkedListBox_EvidenceTypes.Select();


            if (TrsCase != null) // assign fields for claim info
            {
                label_Insured.Text = TrsCase.YourInsuredFormatted;
                label_ClaimNumber.Text = TrsCase.ClaimNumberFormatted;
                label_LossState.Text = TrsCase.LossState;
                label_LossDate.Text = TrsCase.LossDateFormatted;
            }
            else
            {
                var err = "Form initialization error. You must have at least 1 TRS case selected.";
                // Load fails when no case has been assigned, so TrsCase must be set before the
                // form is shown.
                throw new InvalidOperationException(err);
            }
        }

        /// <summary>
        /// Build the checklist of supported evidence type choices only ONCE.
        /// </summary>
        private void initializeCheckBoxList()
        {
            log.Trace("initializeCheckBoxList...");
            var evidences = new List<EvidenceType>();
            // Ids start at 1 and follow the order of EvidenceTypes. They also key the text box
            // names.
            var nextId = 1;
            // EvidenceTypes must be set before the first load; a null list throws here.
            foreach (var docType in EvidenceTypes)
            {
                var evidence = new EvidenceType
                {
                    Id = nextId++,
                    Code = docType.DocumentType,
                    Description = docType.DocumentDescription,
                    OriginalUserDescription = string.Empty,
                    DocumentReceivedStatus = DocumentReceivedType.Unknown
                };
                evidences.Add(evidence);
            }

            // Add item objects to checklist
            checkedListBox_EvidenceTypes.ItemCheck -= checkedListBox_EvidenceTypes_ItemCheck;
            foreach (var evidence in evidences)
            {
                var index = checkedListBox_EvidenceTypes.Items.Add(evidence);
                checkedListBox_EvidenceTypes.SetItemCheckState(index, CheckState.Unchecked);
            }
            checkedListBox_EvidenceTypes.ItemCheck += checkedListBox_EvidenceTypes_ItemCheck;

            checkedListBox_EvidenceTypes.ValueMember = "Id";
            checkedListBox_EvidenceTypes.DisplayMember = "DescriptionFormatted";
        }

        private void button_SendDoc_Click(Object sender, EventArgs e)
        {
            // The buttons stay disabled while alerts show and the parent sends, which blocks a
            // second send. They are re-enabled even after Close.
            setFormComponents(false);

            if (evidenceDescrDocTypes.Count == 0)
            {
                WinformUtil.ShowAlertMessageBox(GetDialogCaption("No Evidence Type(s) Selected"),
                    "At least one evidence type must be selected before continuing.");

                // This assumes at least one evidence type; an empty list throws here.
                checkedListBox_EvidenceTypes.SelectedItem = checkedListBox_EvidenceTypes.Items[0];
                checkedListBox_EvidenceTypes.Select();
            }
            else
            {
                // Verify that each evidence doc type that requires the user to supply a description, has
                var invalidUserDescrObjs = evidenceDescrDocTypes.Where(o => o.IsValid == false).ToList();
                if (invalidUserDescrObjs.Count > 0)
                {
                    WinformUtil.ShowOtherDescrNotValidAlert(GetDialogCaption("Evidence Description Error"));
                    var eDescrObj = invalidUserDescrObjs[0];
                    // The lookup works only while generateTextBoxName matches the name given in
                    // createEvidenceDescrTextBox.
                    var tb = (TextBox)panel_EvidDescrTxtBox.Controls[generateTextBoxName(eDescrObj.Id)];
                    tb.Select();
                }
                else
                {
                    // All validations pass; continue processing at the parent form.
                    var sendDocArgs = new TrsSendDocumentEventArgs();
                    sendDocArgs.TrsCase = TrsCase;
                    sendDocArgs.PredefinedEvidence = null;
                    sendDocArgs.EvidenceFiles = null;

                    sendDocArgs.EvidenceItems = new List<EvidenceItem>();
                    foreach (var eDescrObj in evidenceDescrDocTypes)
                    {
                        var item = new EvidenceItem();
                        item.Code = eDescrObj.DocumentType;
                        item.Description = eDescrObj.UserDescription;
                        sendDocArgs.EvidenceItems.Add(item);
                    }

                    // Send the selected evidence items with the selected case to parent form
                    TrsSendDocument(this, sendDocArgs);
                    if (sendDocArgs.DocumentSent)
                    {
                        if (sendDocArgs.CloseApplication)
                        {
                            // WorkComplete is set only when the parent asks for the application to
                            // close after sending.
                            WorkComplete = true;
                        }
                        // formAccepted must be set before Close, because FormClosing reads it to
                        // set FormCancelled.
                        formAccepted = true;
                        Close();
                    }
                    else
                    {
                        checkedListBox_EvidenceTypes.SelectedItem = checkedListBox_EvidenceTypes.Items[0];
                        checkedListBox_EvidenceTypes.Select();
                    }
                }
            }
            setFormComponents(true);
        }

        private void button_Cancel_Click(Object sender, EventArgs e)
        {
            Close();
        }

        private void setFormComponents(Boolean enabled)
        {
            button_SendDoc.Enabled = enabled;
            button_Cancel.Enabled = enabled;
        }

        /// <summary>
        /// Generate an evidence-description textbox whenever user checks an evidence-type checkbox.
        /// Remove an evidence-description textbox that's already displayed, whenever user un-checks
        /// an evidence-type checkbox.
        /// </summary>
        private void checkedListBox_EvidenceTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            log.Trace("checkedListBox_EvidenceTypes_ItemCheck...");

            // Only proceed if user actually clicked the checkbox.
            // Clicking the checkbox triggers the CheckListBox's ItemCheck event, regardless if user is clicking 
            // the checkbox and/or checking the checkbox.
            if (checkboxClicked)
            {
                var clickedItem = checkedListBox_EvidenceTypes.Items[e.Index] as EvidenceType;
                // Only Checked/Unchecked transitions are handled; any change to or from
                // Indeterminate is ignored.
                if (e.CurrentValue == CheckState.Checked && e.NewValue == CheckState.Unchecked)
                {
                    log.Debug("removing textbox with doctype = " + clickedItem.Code);

                    // unchecked box; invalidate EvidenceDescition, remove textbox display
                    evidenceDescrDocTypes.Remove(new EvidenceDescription(clickedItem.Id));
                    removeEvidenceDescrTextBox(generateTextBoxName(clickedItem.Id));
                }
                else if (e.CurrentValue == CheckState.Unchecked && e.NewValue == CheckState.Checked)
                {
                    log.Debug("adding textbox with doctype = " + clickedItem.Code);

                    // checked the box; invalidate existing EvidenceDescription instance, and create a new one
                    var eObj = new EvidenceDescription(clickedItem.Id);
                    eObj.DocumentType = clickedItem.Code;
                    evidenceDescrDocTypes.Add(eObj);

                    createEvidenceDescrTextBox(clickedItem.Id, clickedItem.Description);
                }
            }
            // The flag is restored after every event, so the next ItemCheck, whether from the
            // keyboard or a checkbox click, is processed.
            checkboxClicked = true; // reset the flag
        }

        private void createEvidenceDescrTextBox(long id, string docTypeDescr)
        {
            if (!panel_EvidDescrTxtBox.Visible)
            {
                panel_EvidDescrTxtBox.Visible = true;
            }

            var textbox = new TextBox();
            textbox.Name = generateTextBoxName(id);
            textbox.Width = 550;
            // The resource must hold an integer, or Int32.Parse throws when a box is first
            // created.
            textbox.MaxLength = Int32.Parse(Resources.MaxLengthEvidenceDescr);
            textbox.Leave += textBox_EvidDescr_Leave;
            textbox.Enter += textBox_EvidDescr_Enter;
            WinformUtil.SetTextBoxCue(textbox, "Enter " + docTypeDescr + " description");

            panel_EvidDescrTxtBox.Controls.Add(textbox);
        }

        private void removeEvidenceDescrTextBox(String textboxName)
        {
            var textbox = (TextBox)panel_EvidDescrTxtBox.Controls[textboxName];
            textbox.Leave -= textBox_EvidDescr_Leave;
            textbox.Enter -= textBox_EvidDescr_Enter;
            panel_EvidDescrTxtBox.Controls.Remove(textbox);
            textbox.Dispose();

            // The panel is hidden once the last description box is gone;
            // createEvidenceDescrTextBox shows it again.
            if (panel_EvidDescrTxtBox.Controls.Count == 0)
            {
                panel_EvidDescrTxtBox.Visible = false;
            }
        }

        private string generateTextBoxName(long id)
        {
            return "gentb_" + id.ToString();
        }

        /// <summary>
        /// Upon exiting a TextBox, finds the EvidenceDescription object that matches textbox's id-key
        /// and capture's user supplied description.
        /// </summary>
        private void textBox_EvidDescr_Leave(object sender, EventArgs e)
        {
            log.Trace("textBox_EvidDescr_Leave...");

            var textbox = sender as TextBox;

            // name convention: "gentb_" + id
            var parts = textbox.Name.Split(new string[] { "_" }, StringSplitOptions.None);
            // Names come from generateTextBoxName, so "gentb_4" gives 4. Ids start at 1 and carry
            // no underscore, so parts[1] is the whole id.
            var id = Int64.Parse(parts[1]);

            // If user is exiting this TextBox to a control inside of the entire form (not just this form control),
            // select the parent form's acceptButton again.
            var eDescrObj = evidenceDescrDocTypes.Find(o => o.Id == id);
            if (eDescrObj != null)
            {
                // The description is captured only on Leave, so text still being typed in a
                // focused box is not stored yet.
                eDescrObj.UserDescription = textbox.Text;
            }
            if (this.ActiveControl != null && this.ActiveControl.Name.StartsWith("genTextBox") != true)
            {
                log.Trace("leaving textbox to control inside of this control");
                FindForm().AcceptButton = parentAcceptButton;
            }
        }

        private void textBox_EvidDescr_Enter(object sender, EventArgs e)
        {
            // If user is entering a TextBox, we want the acceptButton to default to the TextBox. We need to remember
            // the parent form's acceptButton because when user exits the TextBox, we need to reset the form's acceptButton.
            parentAcceptButton = FindForm().AcceptButton;
            // With no accept button, pressing Enter in a description box does not click Send. The
            // saved button is restored when focus leaves.
            FindForm().AcceptButton = null;
        }

        private void checkedListBox_EvidenceTypes_MouseClick(object sender, MouseEventArgs e)
        {
            // Muti-column checklistbox idiosyncrasy: X coords are relative to the entire control, not just that single column.
            // So we subtract the column width cumulatively from the X until it is within a single column.
            // Then we can see if user clicks on the checkbox (range 1-13) or anywhere else in that column.
            var loc = e.X;
            // ColumnWidth (200 in the designer) must stay positive, or this loop never ends for
            // any click right of x = 0. For example, x = 415 becomes 215 and then 15, which falls
            // outside the 1–13 checkbox strip; x = 405 becomes 5, which is inside it. An x of
            // exactly 200 stays 200.
            while (loc > checkedListBox_EvidenceTypes.ColumnWidth)
            {
                loc -= checkedListBox_EvidenceTypes.ColumnWidth;
            }
            log.Trace("checkedListBox_EvidenceTypes_MouseClick X after subtracting = " + loc.ToString());

            if (checkedListBoxHitTest(e.Location))
            {
                // Only a click in the first 13 pixels of a column lets ItemCheck add or remove a
                // description entry and its text box.
                if (loc >= 1 && loc <= 13) // Ok to capture checkbox check @before the ItemCheck event at ItemCheck method
                {
                    checkboxClicked = true;
                }
                else // DO NOT capture checkbox check @before the ItemCheck event at ItemCheck method
                {
                    // A false flag makes ItemCheck skip exactly one event, because that handler
                    // sets the flag back to true at its end.
                    checkboxClicked = false;
                    // With the handler detached, this toggle changes only the list's check state.
                    // It leaves evidenceDescrDocTypes and the description text boxes untouched.
                    checkedListBox_EvidenceTypes.ItemCheck -= checkedListBox_EvidenceTypes_ItemCheck;
                    checkedListBox_EvidenceTypes.SetItemChecked(checkedListBox_EvidenceTypes.SelectedIndex,
                        !checkedListBox_EvidenceTypes.GetItemChecked(checkedListBox_EvidenceTypes.SelectedIndex));
                    checkedListBox_EvidenceTypes.ItemCheck += checkedListBox_EvidenceTypes_ItemCheck;
                }
            }
            else // capture the flip below @ItemCheck, as for a checkbox click
            {
                // No item is under the click, and the list may or may not toggle the selected item
                // itself. ItemCheck handles every flip, so the description entry and text box
                // follow the check either way.
                checkboxClicked = true;
                if (checkedListBox_EvidenceTypes.SelectedIndex != -1)
                {
                    checkedListBox_EvidenceTypes.SetItemChecked(checkedListBox_EvidenceTypes.SelectedIndex,
                        !checkedListBox_EvidenceTypes.GetItemChecked(checkedListBox_EvidenceTypes.SelectedIndex));
                }
            }
        }

        private Boolean checkedListBoxHitTest(System.Drawing.Point mouseLoc)
        {
            var idx = checkedListBox_EvidenceTypes.IndexFromPoint(mouseLoc);
            log.Trace("checkedListBox hittest: " + idx.ToString());

            return (idx != -1);
        }

        /// <summary>
        /// Just in case Windows is shutting down the app, must check item in list and persist its checkbox
        /// state *BEFORE* the form closes.
        /// </summary>
        private void SelectEvidenceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Debug("SelectEvidenceForm_FormClosing... CloseReason = " + e.CloseReason.ToString());

            // Any close that did not follow a successful send counts as cancelled, including
            // Cancel, the title-bar close and shutdown.
            FormCancelled = !formAccepted;

            // Clear out the checked items
            foreach (int index in checkedListBox_EvidenceTypes.CheckedIndices.Cast<int>().ToList())
            {
                checkedListBox_EvidenceTypes.SetItemCheckState(index, CheckState.Unchecked);
            }
        }

        private void SelectEvidenceForm_MouseClick(object sender, MouseEventArgs e)
        {
        }
        #endregion

    }
}
