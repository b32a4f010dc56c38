/*
 * Manages the subro evidence grid and the declared-evidence grid on this control. The subro grid
 * binds to the SelectedEvidenceItems list of the evidence-types dialog. The declared grid shows
 * the Selected items of selectDeclaredEvidForm.DeclaredEvidenceItems, sorted by OrderId. Focus and
 * cell events on each grid keep the add, remove and move link labels in step through
 * WinformUtil.SetEvidenceLinkButtonState, and they open the description column for editing. The
 * selection routines show a dialog and then switch between a single-item panel and the
 * multiple-item grid, depending on how many items were chosen. Declared rows are removed and
 * reordered by rewriting OrderId on the shared item list and rebinding with loadOlfEvidenceGrid,
 * while SetOlfFormComponents decides which Olf buttons, menus and form accept/cancel buttons are
 * live.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.Controls
{
    public partial class MainFormControl : UserControl
    {
        /// <summary>
        /// Removal works on the grid's current cell, so it relies on the current cell staying on
        /// the declared grid while its link label is clicked; Leave keeps the buttons enabled in
        /// that case.
        /// </summary>
        private void linkLabel_RemoveDeclEvidence_Click(object sender, EventArgs e)
        {
            log.Trace("linkLabel_RemoveDeclEvidence_Click event fired");
            this.removeDeclEvidenceItem();
        }

        /// <summary>
        /// Subro moves are delegated to WinformUtil along with the grid and its description column
        /// name; declared moves instead go through the local OrderId swap.
        /// </summary>
        private void linkLabel_MoveUpSubroEvidence_Click(object sender, EventArgs e)
        {
            log.Trace("linkLabel_MoveUpSubroEvidence_Click event fired");
            this.moveEvidenceItemUp(this.GridView_SubroEvidence, "EvidenceDescr");
        }

        /// <summary>
        /// Declared moves never touch grid rows directly: they swap OrderId values and rebind the
        /// grid.
        /// </summary>
        private void linkLabel_MoveUpDeclEvidence_Click(object sender, EventArgs e)
        {
            log.Trace("linkLabel_MoveUpDeclEvidence_Click event fired");
            this.moveDeclEvidenceItemUp();
        }

        private void linkLabel_MoveDownSubroEvidence_Click(object sender, EventArgs e)
        {
            log.Trace("linkLabel_MoveDownSubroEvidence_Click event fired");
            this.moveEvidenceItemDown(this.GridView_SubroEvidence, "EvidenceDescr");
        }

        private void linkLabel_MoveDownDeclEvidence_Click(object sender, EventArgs e)
        {
            log.Trace("linkLabel_MoveDownDeclEvidence_Click event fired");
            this.moveDeclEvidenceItemDown();
        }

        private void GridView_SubroEvidence_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_SubroEvidence_DataBindingComplete... Rowcount =" + this.GridView_SubroEvidence.Rows.Count.ToString());
            // Removing the handler before adding it leaves exactly one CellEnter subscription,
            // however many times binding completes; without the removal, each rebind would add
            // another copy.
            GridView_SubroEvidence.CellEnter -= new DataGridViewCellEventHandler(this.GridView_SubroEvidence_CellEnter);
            GridView_SubroEvidence.CellEnter += new DataGridViewCellEventHandler(this.GridView_SubroEvidence_CellEnter);
            // Button state is recomputed after every rebind because the row count and current row
            // may have changed.
            WinformUtil.SetEvidenceLinkButtonState(
                this.GridView_SubroEvidence, 
                this.selectEvidTypesForm.SelectedEvidenceItems,
                this.ActiveControl, 
                this.linkLabel_AddSubroEvid, 
                this.linkLabel_RemoveSubroEvid, 
                this.linkLabel_MoveUpSubroEvid, 
                this.linkLabel_MoveDownSubroEvid);
        }

        private void GridView_SubroEvidence_Leave(object sender, EventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_SubroEvidence_Leave");
            // When focus moves to a control named "linkLabel_...", highlight and buttons are left
            // as they are, so a Remove or Move click still acts on the current row. For any other
            // control the highlight is hidden and all four links are disabled; with no active
            // control nothing changes.
            if (this.ActiveControl != null && !this.ActiveControl.Name.StartsWith("linkLabel_"))
            {
                WinformUtil.RemoveCellSelectionHighlight(this.GridView_SubroEvidence);
                WinformUtil.DisableAllEvidenceLinkButtons(
                    this.linkLabel_AddSubroEvid,
                    this.linkLabel_RemoveSubroEvid,
                    this.linkLabel_MoveUpSubroEvid,
                    this.linkLabel_MoveDownSubroEvid);
            }
        }

        private void GridView_SubroEvidence_Enter(object sender, EventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_SubroEvidence_Enter");
            // No mouse button held at the moment of entry is taken to mean keyboard focus. The
            // current cell then jumps to the description column of the same row, while a mouse
            // click keeps the clicked cell. A grid with no current cell skips this.
            if (this.GridView_SubroEvidence.CurrentCell != null &&
                this.GridView_SubroEvidence.CurrentRow.Index != -1 &&
                this.GridView_SubroEvidence.CurrentCell.ColumnIndex != this.GridView_SubroEvidence.Columns["EvidenceDescr"].Index &&
                //put curosr to evidence res column only if window got focus thru TAB key.
                Control.MouseButtons == MouseButtons.None) //the window got focus by tab or alt-tab.
            {
                log.Debug("<GRIDEVENT>GridView_SubroEvidence_Enter by TAB... Col=" + this.GridView_SubroEvidence.CurrentCell.ColumnIndex.ToString() +
                    ", Row=" + this.GridView_SubroEvidence.CurrentCell.RowIndex.ToString());
                int currentRowIndex = this.GridView_SubroEvidence.CurrentRow.Index;
                this.GridView_SubroEvidence.CurrentCell = this.GridView_SubroEvidence["EvidenceDescr", currentRowIndex];
            }

            // Brings back the highlight that Leave removed when focus went elsewhere.
            WinformUtil.RestoreCellSelectionHighlight(this.GridView_SubroEvidence);

            WinformUtil.SetEvidenceLinkButtonState(
                this.GridView_SubroEvidence, 
                this.selectEvidTypesForm.SelectedEvidenceItems,
                this.ActiveControl, 
                linkLabel_AddSubroEvid, 
                linkLabel_RemoveSubroEvid, 
                linkLabel_MoveUpSubroEvid, 
                linkLabel_MoveDownSubroEvid);
        }

        private void GridView_SubroEvidence_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_SubroEvidence_CellEnter... Col=" + e.ColumnIndex.ToString() +
                    ", Row=" + e.RowIndex.ToString());
            // Button state follows each cell change, since the first and last rows allow different
            // moves.
            WinformUtil.SetEvidenceLinkButtonState(
                this.GridView_SubroEvidence,
                this.selectEvidTypesForm.SelectedEvidenceItems,
                this.ActiveControl,
                this.linkLabel_AddSubroEvid,
                this.linkLabel_RemoveSubroEvid,
                this.linkLabel_MoveUpSubroEvid,
                this.linkLabel_MoveDownSubroEvid);
            // Entering the description column starts editing at once; BeginEdit(false) does not
            // select the cell text.
            if (e.ColumnIndex == this.GridView_SubroEvidence.Columns["EvidenceDescr"].Index)
            {
                this.GridView_SubroEvidence.BeginEdit(false);
            }
        }

        private void GridView_SubroEvidence_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_SubroEvidence_CellEndEdit");
            // Every row is resized, not only the edited one, so any height set for editing by
            // CellBeginEdit is replaced by the content-based height.
            for (int i = 0; i < this.GridView_SubroEvidence.Rows.Count; i++)
            {
                this.GridView_SubroEvidence.AutoResizeRow(i);
            }
        }

        private void GridView_SubroEvidence_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_SubroEvidence_CellBeginEdit");
            // Only the description column gets the taller editing row; other columns edit at their
            // normal height.
            if (e.ColumnIndex == this.GridView_SubroEvidence.Columns["EvidenceDescr"].Index)
            {
                GridView_SubroEvidence.SetRowHeightForEdit(e.RowIndex);
            }
        }

        private void GridView_DeclEvidence_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_DeclEvidence_DataBindingComplete... Rowcount =" + this.GridView_DeclEvidence.Rows.Count.ToString());
            // Same single-subscription pattern as the subro grid: remove, then add.
            GridView_DeclEvidence.CellEnter -= new DataGridViewCellEventHandler(this.GridView_DeclEvidence_CellEnter);
            GridView_DeclEvidence.CellEnter += new DataGridViewCellEventHandler(this.GridView_DeclEvidence_CellEnter);
            // Rows are resized after each binding so that multi-line descriptions show in full.
            for (int i = 0; i < this.GridView_DeclEvidence.Rows.Count; i++)
            {
                this.GridView_DeclEvidence.AutoResizeRow(i);
            }

            // A fresh filtered list is built on each call, so only items currently marked Selected
            // count toward the button state.
            List<DeclaredEvidenceItem> definedOlfEvidenceItems = selectDeclaredEvidForm.DeclaredEvidenceItems.Where(o => o.Selected).ToList();

            WinformUtil.SetEvidenceLinkButtonState(this.GridView_DeclEvidence,
                                                    definedOlfEvidenceItems,
                                                    this.ActiveControl,
                                                    this.linkLabel_AddDeclEvidence,
                                                    this.linkLabel_RemoveDeclEvidence,
                                                    this.linkLabel_MoveUpDeclEvidence,
                                                    this.linkLabel_MoveDownDeclEvidence);
        }

        private void GridView_DeclEvidence_Leave(object sender, EventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_DeclEvidence_Leave");
            // Mirrors the subro Leave handler: moving onto a declared link label keeps the current
            // row usable.
            if (this.ActiveControl != null && !this.ActiveControl.Name.StartsWith("linkLabel_"))
            {
                WinformUtil.RemoveCellSelectionHighlight(this.GridView_DeclEvidence);
                WinformUtil.DisableAllEvidenceLinkButtons(
                    this.linkLabel_AddDeclEvidence,
                    this.linkLabel_RemoveDeclEvidence,
                    this.linkLabel_MoveUpDeclEvidence,
                    this.linkLabel_MoveDownDeclEvidence);
            }
        }

        private void GridView_DeclEvidence_Enter(object sender, EventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_DeclEvidence_Enter");
            // Same keyboard-entry rule as the subro grid, using the DeclEvidDescr column.
            if (this.GridView_DeclEvidence.CurrentCell != null &&
                this.GridView_DeclEvidence.CurrentRow.Index != -1 &&
                this.GridView_DeclEvidence.CurrentCell.ColumnIndex != this.GridView_DeclEvidence.Columns["DeclEvidDescr"].Index &&
                //put curosr to evidence res column only if window got focus thru TAB key.
                Control.MouseButtons == MouseButtons.None) //the window did NOT got focus by mouse, it is by tab or alt-tab.
            {
                log.Debug("<GRIDEVENT>GridView_DeclEvidence_Enter by TAB... Col=" + this.GridView_DeclEvidence.CurrentCell.ColumnIndex.ToString() +
                    ", Row=" + this.GridView_DeclEvidence.CurrentCell.RowIndex.ToString());
                int currentRowIndex = this.GridView_DeclEvidence.CurrentRow.Index;
                this.GridView_DeclEvidence.CurrentCell = this.GridView_DeclEvidence["DeclEvidDescr", currentRowIndex];
            }

            WinformUtil.RestoreCellSelectionHighlight(this.GridView_DeclEvidence);

            List<DeclaredEvidenceItem> definedOlfEvidenceItems = selectDeclaredEvidForm.DeclaredEvidenceItems.Where(o => o.Selected).ToList();

            WinformUtil.SetEvidenceLinkButtonState(
                this.GridView_DeclEvidence,
                definedOlfEvidenceItems,
                this.ActiveControl,
                linkLabel_AddDeclEvidence,
                linkLabel_RemoveDeclEvidence,
                linkLabel_MoveUpDeclEvidence,
                linkLabel_MoveDownDeclEvidence);
        }

        /// <summary>
        /// Button state and immediate editing follow the same rules as the subro grid's CellEnter.
        /// </summary>
        private void GridView_DeclEvidence_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_DeclEvidence_CellEnter... Col=" + e.ColumnIndex.ToString() +
                    ", Row=" + e.RowIndex.ToString());
            List<DeclaredEvidenceItem> definedOlfEvidenceItems = selectDeclaredEvidForm.DeclaredEvidenceItems.Where(o => o.Selected).ToList();

            WinformUtil.SetEvidenceLinkButtonState(
                this.GridView_DeclEvidence,
                definedOlfEvidenceItems,
                this.ActiveControl,
                this.linkLabel_AddDeclEvidence,
                this.linkLabel_RemoveDeclEvidence,
                this.linkLabel_MoveUpDeclEvidence,
                this.linkLabel_MoveDownDeclEvidence);
            if (e.ColumnIndex == this.GridView_DeclEvidence.Columns["DeclEvidDescr"].Index)
            {
                this.GridView_DeclEvidence.BeginEdit(false);
            }
        }

        private void GridView_DeclEvidence_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_DeclEvidence_CellEndEdit");
            // Resets every row to its content height once editing ends.
            for (int i = 0; i < this.GridView_DeclEvidence.Rows.Count; i++)
            {
                this.GridView_DeclEvidence.AutoResizeRow(i);
            }
        }
        private void GridView_DeclEvidence_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            log.Trace("<GRIDEVENT>GridView_DeclEvidence_CellBeginEdit");
            // The edit height applies only to the DeclEvidDescr column.
            if (e.ColumnIndex == this.GridView_DeclEvidence.Columns["DeclEvidDescr"].Index)
            {
                GridView_DeclEvidence.SetRowHeightForEdit(e.RowIndex);
            }
        }

        /// <summary>
        /// This subro evidence uses dialog (Select Evidence Types) to get evidence type and description.
        /// </summary>
        private void subroSelectMultiple()
        {
            SetStatusBarLeftText("Displaying Select Evidence Types Dialog ...");
            log.Debug("subroSelectMultiple()");
            // Document types for subrogation attachments are reloaded on every call, before the
            // dialog opens, so the dialog lists the current settings.
            this.selectEvidTypesForm.Location = GetLocationOnScreen();
            this.selectEvidTypesForm.AFDocumentTypes = this.settingsMgr.GetDocumentTypesByDomain(ApplicationDomain.SUBROGATION, ApplicationSubDomain.ATTACHMENT);
            // The dialog is modal; the code below runs only after it closes.
            this.selectEvidTypesForm.ShowDialog(this.FindForm());
            StatusBarReady();
            // This is the same list the subro grid binds to, so later edits and moves in the grid
            // act on these items.
            BindingList<EvidenceItem> selectedEvidenceItems = this.selectEvidTypesForm.SelectedEvidenceItems;
            // Several items switch to the grid panel. With 3 items, the type combo is cleared and
            // the grid is loaded. A blank claim number gets focus, and the grid's links and
            // highlight are turned off; otherwise the first cell is made current and the grid is
            // focused.
            if (selectedEvidenceItems.Count > 1)
            {
                setSubroEvidencePanels(false);
                SubroSelectMultipleMenu(false);
                this.comboBox_SubroEvidenceType.SelectedItem = null;
                this.loadSubroEvidenceGrid(selectedEvidenceItems);
                if (this.textBox_ClaimNumber.Text.Trim().Equals(string.Empty))
                {
                    this.textBox_ClaimNumber.Select();
                    WinformUtil.DisableAllEvidenceLinkButtons(
                       this.linkLabel_AddSubroEvid,
                       this.linkLabel_RemoveSubroEvid,
                       this.linkLabel_MoveUpSubroEvid,
                       this.linkLabel_MoveDownSubroEvid);
                    WinformUtil.RemoveCellSelectionHighlight(this.GridView_SubroEvidence);
                }
                else
                {
                    this.GridView_SubroEvidence.CurrentCell = this.GridView_SubroEvidence[0, 0];
                    this.GridView_SubroEvidence.Select();
                }
            }
            else if (selectedEvidenceItems.Count == 1)
            {
                #region Attatchment evidence
                // Exactly one item uses the single panel: the combo is matched by the item's Name
                // under SUBROGATION with "A", and its description is copied into the text box.
                this.textBox_ClaimNumber.Select();
                setSubroEvidencePanels(true);
                SubroSelectMultipleMenu(true);
                this.comboBox_SubroEvidenceType.SelectedItem = settingsMgr.GetDocumentTypeByDescr(selectedEvidenceItems[0].Name, ApplicationDomain.SUBROGATION, "A"); 
                this.textBox_SubroEvidenceDescr_SetText(selectedEvidenceItems[0].Description);
                #endregion
            }
            // The multiple-item branch has already set focus, so nothing below applies to it.
            if (selectedEvidenceItems.Count > 1)
            {
                return;
            }
            // For zero or one item, focus goes to a blank claim number first, otherwise to the
            // first input of whichever panel is visible. With zero items the panels keep their
            // earlier visibility.
            if (this.textBox_ClaimNumber.Text.Trim().Equals(string.Empty))
            {
                this.textBox_ClaimNumber.Select();
                WinformUtil.DisableAllEvidenceLinkButtons(
                   this.linkLabel_AddSubroEvid,
                   this.linkLabel_RemoveSubroEvid,
                   this.linkLabel_MoveUpSubroEvid,
                   this.linkLabel_MoveDownSubroEvid);
            }
            else if (this.panel_SubroEvidenceSingle.Visible)
            {
                this.comboBox_SubroEvidenceType.Select();
            }
            else if (this.panel_SubroEvidenceMultiple.Visible)
            {
                this.GridView_SubroEvidence.Select();
            }
        }

        /// <summary>
        /// Fills the dialog with the case's claim number, docket and role. With showDialog false,
        /// the current selection in the dialog's list is applied again without opening it.
        /// </summary>
        private void selectDeclEvidence(OlfArbitrationCase afCase, bool showDialog = true)
        {
            SetStatusBarLeftText("Displaying Select Arbitration Case Evidence Items Dialog ...");
            this.selectDeclaredEvidForm.ClaimNumber = afCase.ClaimNumberFormatted;
            this.selectDeclaredEvidForm.DocketNumber = afCase.CaseIdFormatted;
            this.selectDeclaredEvidForm.Role = afCase.YourRole;
            this.selectDeclaredEvidForm.Location = GetLocationOnScreen();
            if (showDialog) this.selectDeclaredEvidForm.ShowDialog(this.FindForm());

            // The number of Selected items decides the layout below.
            List<DeclaredEvidenceItem> selectedEvidenceItems = selectDeclaredEvidForm.DeclaredEvidenceItems.Where(o => o.Selected).ToList();

            // Several items show the grid. loadOlfEvidenceGrid gets the whole list and filters
            // Selected itself. The single-item fields are blanked so stale text is not left
            // behind, and sending is enabled.
            if (selectedEvidenceItems.Count > 1)
            {
                #region Multiple declared evidence
                this.panel_SelectedArbCaseInfo.Visible = true;
                this.panel_DeclEvidenceMultiple.Visible = true;
                this.panel_DeclEvidenceSingle.Visible = false;
                OlfSelectMultipleMenu(false);
                SetOlfFormComponents(true, true);
                this.textBox_DeclEvidenceDescr.Text = string.Empty;
                this.label_DeclEvidenceType.Text = string.Empty;
                this.loadOlfEvidenceGrid(selectDeclaredEvidForm.DeclaredEvidenceItems);
                this.GridView_DeclEvidence.CurrentCell = this.GridView_DeclEvidence[0, 0];
                this.GridView_DeclEvidence.Select();
                #endregion
            }
            else if (selectedEvidenceItems.Count == 1)
            {
                #region Single declared evidence.
                // One item shows its type and description in the single panel; Select(length, 0)
                // puts the caret after the text without selecting it.
                this.panel_SelectedArbCaseInfo.Visible = true;
                this.panel_DeclEvidenceMultiple.Visible = false;
                this.panel_DeclEvidenceSingle.Visible = true;
                OlfSelectMultipleMenu(true);
                SetOlfFormComponents(true, true);
                this.label_DeclEvidenceType.Text = selectedEvidenceItems[0].EvidenceType.DocumentDescription;
                this.textBox_DeclEvidenceDescr.Text = selectedEvidenceItems[0].UserDescription;
                this.textBox_DeclEvidenceDescr.Select();
                this.textBox_DeclEvidenceDescr.Select(this.textBox_DeclEvidenceDescr.Text.Length, 0); 
                #endregion
            }
            else
            {
                // With nothing selected, focus returns to the claim/docket box. Sending stays
                // enabled only if the grid panel is still visible from an earlier multiple
                // selection.
                this.textBox_ClaimOrDocket.Select();
                if (panel_DeclEvidenceMultiple.Visible)
                {
                    SetOlfFormComponents(true, true);
                }
                else
                {
                    SetOlfFormComponents(true, false);
                }
            }
            // The status text is reset on every branch, after the layout change.
            StatusBarReady();
        }

        /// <summary>
        /// Grid row i is matched to the item whose OrderId is i + 1. This relies on the Selected
        /// items being numbered 1..n in grid order, which loadOlfEvidenceGrid and the renumbering
        /// below maintain.
        /// </summary>
        private void removeDeclEvidenceItem()
        {
            int rowcount = this.GridView_DeclEvidence.Rows.Count;
            int currentItemIndex = this.GridView_DeclEvidence.CurrentCell.RowIndex;
            bool removedLastOne = false;
            // If the removed row was the bottom one, its index no longer exists after rebinding,
            // so the cell must move up one row.
            if (rowcount == currentItemIndex + 1) //deleting the last one.
            {
                removedLastOne = true;
            }
            int columnIndex = this.GridView_DeclEvidence.CurrentCell.ColumnIndex;
            DeclaredEvidenceItem item = this.selectDeclaredEvidForm.DeclaredEvidenceItems.FirstOrDefault(o => o.OrderId == currentItemIndex + 1);
            if (item != null)
            {
                // The item is only unselected, not deleted, so it stays in the dialog's list.
                item.Selected = false;
            }
            // Renumbers by previous OrderId: selected items get 1, 2, 3, and so on, and unselected
            // items get 0. For example, with OrderIds 1, 2, 3 and the middle one removed, the
            // remaining items become 1 and 2, and the removed one becomes 0.
            int index = 1;
            foreach (DeclaredEvidenceItem i in selectDeclaredEvidForm.DeclaredEvidenceItems.OrderBy(o => o.OrderId).ToList())
            {
                if (i.Selected)
                {
                    i.OrderId = index;
                    index += 1;
                }
                else
                {
                    i.OrderId = 0;
                }
            }

            // Rebinding is required because the grid's list is a filtered copy built at load time.
            this.loadOlfEvidenceGrid(this.selectDeclaredEvidForm.DeclaredEvidenceItems);

            // Any item with OrderId 1 means the grid still has rows. The same column is kept, on
            // the same row index, which now shows the following item. If the bottom row was
            // removed, the row above is used: removing row 2 of 3 (index 2) lands on index 1.
            // Removing the only row sets no current cell.
            if (this.selectDeclaredEvidForm.DeclaredEvidenceItems.FirstOrDefault(e => e.OrderId == 1) != null)
            {
                if (!removedLastOne)
                {
                    this.GridView_DeclEvidence.CurrentCell = this.GridView_DeclEvidence[columnIndex, currentItemIndex];
                }
                else
                {
                    this.GridView_DeclEvidence.CurrentCell = this.GridView_DeclEvidence[columnIndex, currentItemIndex - 1];
                }
            }
        }

        private void moveEvidenceItemUp(DataGridView grid, string gridColumn)
        {
            // -1 moves the current row up and 1 moves it down, within the dialog's
            // SelectedEvidenceItems.
            WinformUtil.SwapDataRows_EvidenceGrid(grid, -1, this.selectEvidTypesForm.SelectedEvidenceItems, gridColumn);
        }

        private void moveEvidenceItemDown(DataGridView grid, string gridColumn)
        {
            WinformUtil.SwapDataRows_EvidenceGrid(grid, 1, this.selectEvidTypesForm.SelectedEvidenceItems, gridColumn);

        }
        private void moveDeclEvidenceItemUp()
        {
            this.swapDataRows_DeclEvidenceGrid(-1);
        }

        private void moveDeclEvidenceItemDown()
        {
            this.swapDataRows_DeclEvidenceGrid(1);
        }

        private void swapDataRows_DeclEvidenceGrid(int direction)
        {
            // OrderId starts at 1 while row indexes start at 0, hence the +1.
            int currentItemIndex = this.GridView_DeclEvidence.CurrentCell.RowIndex;
            int sortOrderIndex = currentItemIndex + 1; //sort order is required and start with 1.
            DeclaredEvidenceItem currentItem = this.selectDeclaredEvidForm.DeclaredEvidenceItems.FirstOrDefault(d => d.OrderId == sortOrderIndex);
            DeclaredEvidenceItem nextItem = this.selectDeclaredEvidForm.DeclaredEvidenceItems.FirstOrDefault(d => d.OrderId == sortOrderIndex + direction);

            // Example: the current row is index 1 (OrderId 2), moving up with direction -1. It
            // becomes OrderId 1, and the item that held 1 becomes 2. If no item holds the target
            // OrderId, only the current item's OrderId changes.
            if (currentItem != null)
            {
                currentItem.OrderId = sortOrderIndex + direction;
            }
            if (nextItem != null)
            {
                nextItem.OrderId = sortOrderIndex;
            }
            // The grid shows a sorted copy, so it must be reloaded to show the new order.
            this.loadOlfEvidenceGrid(this.selectDeclaredEvidForm.DeclaredEvidenceItems);

            int rowIndex = currentItemIndex + direction;
            // Following the moved item keeps it current, so repeated clicks keep moving the same
            // item.
            this.GridView_DeclEvidence.CurrentCell = this.GridView_DeclEvidence["DeclEvidDescr", rowIndex];
        }

        /// <summary>
        /// Shows only Selected items, sorted by OrderId, as a new list on each call; later OrderId
        /// changes appear only after another call.
        /// </summary>
        private void loadOlfEvidenceGrid(BindingList<DeclaredEvidenceItem> declaredEvidenceItems)
        {
            List<DeclaredEvidenceItem> selectedItems = declaredEvidenceItems.Where(o => o.Selected).ToList();

            //bind to view
            if (GridView_DeclEvidence.DataSource == null)
            {
                #region first time load for the view
                // The first call creates the BindingSource; later calls swap its DataSource, so
                // the grid's binding and handlers stay attached. With nothing selected, an empty
                // BindingList gives an empty grid.
                log.Trace("loadOlfEvidenceGrid()... Grid datasource null, setting for first time");
                BindingSource bs = new BindingSource();
                bs.DataSource = new BindingList<DeclaredEvidenceItem>();
                if (selectedItems.Count > 0)
                {
                    bs.DataSource = declaredEvidenceItems.Where(o => o.Selected)
                                                .OrderBy(o => o.OrderId)
                                                .ToList();
                }
                GridView_DeclEvidence.DataSource = bs;

                #endregion
            }
            else
            {
                BindingSource bindingSource = GridView_DeclEvidence.DataSource as BindingSource;
                // A shorter list may not reach the old position: start from the first row.
                bindingSource.Position = 0;
                if (selectedItems.Count == 0)
                {
                    //clear all items for grid
                    bindingSource.DataSource = new BindingList<DeclaredEvidenceItem>();
                }
                else
                {
                    // The grid shows a new list object sorted by OrderId, while the items in it
                    // are the same objects as in the dialog's list.
                    bindingSource.DataSource = declaredEvidenceItems.Where(o => o.Selected)
                                                .OrderBy(o => o.OrderId)
                                                .ToList();
                }

            }
        }
        /// <summary>
        /// The first call binds the grid directly to the dialog's BindingList; later calls only
        /// Refresh, so the grid keeps the list object it was first bound to.
        /// </summary>
        private void loadSubroEvidenceGrid(BindingList<EvidenceItem> selectedEvidenceItems)
        {
            if (this.GridView_SubroEvidence.DataSource == null)
            {
                log.Trace("loadSubroEvidenceGrid()... Grid datasource null, setting for first time");
                BindingSource bs = new BindingSource();
                bs.DataSource = selectedEvidenceItems;
                this.GridView_SubroEvidence.DataSource = bs;
            }
            else
            {
                GridView_SubroEvidence.Refresh();
            }
        }
        private void usePriorClaimSubro()
        {
            // The claim number is always cleared. It is refilled only in the SUBROGATION domain,
            // with a null previous reference treated as empty.
            this.textBox_ClaimNumber.Text = string.Empty;
            if (this.userSettings.Domain == ApplicationDomain.SUBROGATION)
            {
                string prevCaseReference = (this.userSettings.PrevCaseReference == null) ? string.Empty : this.userSettings.PrevCaseReference;
                this.textBox_ClaimNumber.Text = prevCaseReference.Trim();
            }

            // Focus goes to a blank claim number first, then to the visible panel's first input.
            // When neither panel is visible, NoFocusableElement is invoked with this control.
            if (string.IsNullOrEmpty(this.textBox_ClaimNumber.Text))
            {
                this.textBox_ClaimNumber.Select();
            }
            else
            {
                if (this.panel_SubroEvidenceSingle.Visible)
                {
                    this.comboBox_SubroEvidenceType.Select();
                }
                else if (this.panel_SubroEvidenceMultiple.Visible)
                {
                    this.GridView_SubroEvidence.Select();
                }
                else
                {
                    NoFocusableElement.Invoke(this);
                }
            }
        }

        private void usePriorClaimOlf()
        {
            // The previous reference is reused only in the ARBITRATION domain when it has
            // non-whitespace text; every other case leaves the box empty and focused.
            if (this.userSettings.Domain == ApplicationDomain.ARBITRATION)
            {
                if (!string.IsNullOrWhiteSpace(this.userSettings.PrevCaseReference))
                {
                    // Clearing first makes the next assignment a real change even if the text
                    // already matched, so TextChanged handling runs.
                    this.textBox_ClaimOrDocket.Text = string.Empty;
                    this.textBox_ClaimOrDocket.Text = this.userSettings.PrevCaseReference.Trim();
                    this.textBox_ClaimOrDocket.Select();
                    // With a reference filled in, evidence selection starts at once.
                    this.performSelectEvidence();
                }
                else
                {
                    this.textBox_ClaimOrDocket.Text = string.Empty;
                    this.textBox_ClaimOrDocket.Select();
                }
            }
            else
            {
                this.textBox_ClaimOrDocket.Text = string.Empty;
                this.textBox_ClaimOrDocket.Select();
            }
        }
        private void SetOlfFormComponents(bool enabled, bool sendButtonEnabled)
        {
            // Allowed combinations are (true, true), which turns Send on and Select Evidence off;
            // (true, false), which turns Select Evidence on and Send off; and (false, false),
            // which turns all of them off. (false, true) throws. Every button except Cancel also
            // requires SendDocumentEnabled.
            if (!enabled && sendButtonEnabled)
            {
                throw new InvalidOperationException("Invalid button state, enabled can't be false with sendButtonEnabled true.");
            }
            this.button_OlfUsePriorClaim.Enabled = enabled && this.SendDocumentEnabled;
            this.button_OlfSelectMultiple.Enabled = enabled && this.SendDocumentEnabled;
            this.button_OlfSendDoc.Enabled = sendButtonEnabled && this.SendDocumentEnabled;
            this.button_SelectEvidence.Enabled = (!sendButtonEnabled) && enabled && this.SendDocumentEnabled;
            // Cancel ignores SendDocumentEnabled, so it stays usable whenever the components are
            // enabled.
            this.button_OlfCancel.Enabled = enabled;
            //change app menu
            groupBox_ApplicationChoice.Enabled = enabled;
            this.menuItem_SwitchApplication.Enabled = enabled;
            this.menuItem_Options.Enabled = enabled;
            // The menu item is changed only while it is Available.
            if (this.menuItem_OlfSelectMultiple.Available)
            {
                this.menuItem_OlfSelectMultiple.Enabled = enabled;
            }
            //reset the accept button (ENTER)
            Form form = this.FindForm();
            if (form != null)
            {
                // ENTER goes to Send when it is enabled, otherwise to Select Evidence; if neither
                // is enabled, the existing AcceptButton is left in place. ESC is always bound to
                // the Olf Cancel button.
                if (button_OlfSendDoc.Enabled)
                {
                    form.AcceptButton = this.button_OlfSendDoc;
                }
                else if (button_SelectEvidence.Enabled)
                {
                    form.AcceptButton = this.button_SelectEvidence;
                }
                form.CancelButton = this.button_OlfCancel;
            }
        }

    }
}
