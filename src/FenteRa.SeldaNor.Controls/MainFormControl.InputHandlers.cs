/*
 * Handles the main control's input for claim numbers and evidence descriptions, and the clicks
 * that open the evidence dialogs. The validators return false after showing an alert and moving
 * focus, so a caller can stop at the first failure. The two TextChanged handlers write the typed
 * text into the evidence item that the owning dialog holds: the subrogation side uses that
 * dialog's SelectedEvidenceItems list, and the declared side uses each item's Selected flag. The
 * click handlers log the event and pass the work to other methods of this control or to
 * WinformUtil.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.Controls
{
    public partial class MainFormControl : UserControl
    {
        /// <summary>
        /// Any text with at least one non-blank character passes, and the text is not trimmed in
        /// the box, so surrounding spaces stay.
        /// </summary>
        private bool TextBox_ClaimNumber_Validate()
        {
            // An empty (or blank) claim number is rejected and the cursor goes back to the box.
            if (textBox_ClaimNumber.Text.Trim().Length == 0)
            {
                WinformUtil.ShowAlertMessageBox(GetFormTitle("No Claim Number Specified"),
                    "A claim number must be specified.");
                textBox_ClaimNumber.Select();
                return false;
            }
            return true;
        }

        private bool textBox_SubroEvidenceDescr_Validate()
        {
            // All selected subrogation items are checked together; if neither the single-item
            // panel nor the grid panel is visible, the alert still shows but focus does not move.
            if (!isEvidenceDescriptionValid(selectEvidTypesForm.SelectedEvidenceItems.ToList()))
            {
                WinformUtil.ShowOtherDescrNotValidAlert(GetFormTitle("Evidence Description Error"));
                if (panel_SubroEvidenceSingle.Visible)
                    textBox_SubroEvidenceDescr.Select();
                else if (panel_SubroEvidenceMultiple.Visible) GridView_SubroEvidence.Select();
                return false;
            }
            return true;
        }

        private bool textBox_DeclEvidenceDescr_Validating()
        {
            // Only declared items with Selected set are checked, so unticked items with bad
            // descriptions do not block validation.
            if (!isEvidenceDescriptionValid(selectDeclaredEvidForm.DeclaredEvidenceItems.Where(o => o.Selected).ToList()))
            {
                WinformUtil.ShowOtherDescrNotValidAlert(GetFormTitle("Evidence Description Error"));
                setFocusOnFail();
                return false;
            }
            return true;
        }

        private void textBox_SubroEvidenceDescr_SetText(string text)
        {
            // TextChanged copies the text into the single selected evidence item.
            textBox_SubroEvidenceDescr.Text = text;
        }

        private void textBox_SubroEvidenceDescr_TextChanged(object sender, EventArgs e)
        {
            // The single-evidence box edits the one selected item; the grid edits several.
            if (selectEvidTypesForm.SelectedEvidenceItems.Count == 1)
            {
                selectEvidTypesForm.SelectedEvidenceItems[0].Description = textBox_SubroEvidenceDescr.Text;
            }
        }

        private void textBox_DeclEvidenceDescr_TextChanged(object sender, EventArgs e)
        {
            // The selection is read from the Selected flags on each change, and ToList takes a
            // snapshot for the count test.
            var selectedItems = selectDeclaredEvidForm.DeclaredEvidenceItems.Where(o => o.Selected).ToList();
            if (selectedItems.Count == 1)
            {
                selectedItems[0].UserDescription = textBox_DeclEvidenceDescr.Text;
            }
        }

        private void linkLabel_AddSubroEvid_Click(object sender, EventArgs e)
        {
            log.Trace("linkLabel_AddSubroEvid_Click event fired");
            subroSelectMultiple();
        }

        private void linkLabel_RemoveSubroEvid_Click(object sender, EventArgs e)
        {
            log.Trace("linkLabel_RemoveSubroEvid_Click event fired");
            // The grid and the shared SelectedEvidenceItems list are passed together so
            // WinformUtil can remove the item from both.
            WinformUtil.RemoveEvidenceItem(GridView_SubroEvidence, selectEvidTypesForm.SelectedEvidenceItems);
        }

        private void linkLabel_AddDeclEvidence_Click(object sender, EventArgs e)
        {
            log.Trace("linkLabel_AddDeclEvidence_Click event fired");
            // The add link, the OLF select-multiple button and the menu item all run the same
            // handler.
            menuItem_OlfSelectMultiple_Click(sender, e);
        }

        private void button_OlfSelectMultiple_Click(object sender, EventArgs e)
        {
            log.Debug("button_OlfSelectMultiple_Click event fired");
            menuItem_OlfSelectMultiple_Click(sender, e);
        }

        private void button_SelectEvidence_Click(object sender, EventArgs e)
        {
            log.Debug("button_SelectEvidence_Click event fired");
            performSelectEvidence();
        }
    }
}
