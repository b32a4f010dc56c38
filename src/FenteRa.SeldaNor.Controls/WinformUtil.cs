/*
 * Static Windows Forms helpers for an evidence list UI. They show warning message boxes, find the
 * focused control, hide and restore the selection colours of a grid's first column, enable the
 * evidence link buttons, and remove or reorder evidence items. They also set a text box cue banner
 * and shorten text to fit a width. RemoveCellSelectionHighlight and RestoreCellSelectionHighlight
 * share state through grid.Tag, so Remove must run before Restore. Removing or moving an item
 * renumbers every EvidenceItem.Id from 1 in list order and then moves the grid's current cell.
 */
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Properties;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Forms;

namespace FenteRa.SeldaNor.Controls
{
    public static class WinformUtil
    {
        /// <summary>
        /// Win32 edit-control message that sets the grey placeholder text; SetTextBoxCue sends it.
        /// </summary>
        private const uint EM_SETCUEBANNER = 0x1501;

        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(WinformUtil));

        /// <summary>
        /// Walks down through nested containers via ActiveControl and returns the innermost one. If
        /// the argument is not a ContainerControl, it is returned unchanged. The result is null
        /// when a container has no active control.
        /// </summary>
        public static Control FindFocusedControl(Control control)
        {
            var container = control as ContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
            }
            return control;
        }

        public static void ShowAlertMessageBox(string caption, string message)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowSendDocAlert(string caption)
        {
            string message = "Document Processing Failed - Document(s) Not Submitted\n" +
                              "An unexpected error occurred while handling your request.\n" +
                              "If this problem persists, contact your local IT administrator (see SeldaNor log for error detail).";
            ShowAlertMessageBox(caption, message);
        }

        public static void ShowNoValidEvidenceAlert(string caption)
        {
            ShowAlertMessageBox(caption,
              "All selected evidence files are invalid.  Please verify each file is a supported type and does not exceed the maximum allowable size.  " +
              "\n\nPlease select the cancel button to exit."
             );
        }

        public static void ShowOtherDescrNotValidAlert(string caption, string filename)
        {
            ShowAlertMessageBox(caption, "An Evidence Description is required for any evidence items with an evidence type of \"Other\".\n\n\"" + filename + "\" needs a description entered for \"Other\" evidence type.");
        }

        public static void ShowOtherDescrNotValidAlert(string caption)
        {
            ShowAlertMessageBox(caption, "An Evidence Description is required for any evidence items with an evidence type of \"Other\".");
        }

        public static void ShowEvidenceTypeMissingAlert(string caption, string filename)
        {
            ShowAlertMessageBox(caption, "At least one Evidence Type must be selected for each evidence file. Please select an evidence type for \"" + filename + "\"");
        }

        public static void ShowEvidencFileListEmptyAlert(string caption)
        {
            ShowAlertMessageBox(caption,
            "The evidence file list is empty.  " +
                "\n\nPlease select the cancel button to exit.");
        }

        public static void ShowOlfNoCasesFoundAlert(string caption, string claimOrDocket)
        {
            // The resource string is a format pattern, and claimOrDocket fills its placeholder.
            string message = string.Format(Resources.ErrorMsg_OlfCaseNotFound, claimOrDocket);
            ShowAlertMessageBox(caption, message);
        }

        public static void ShowMissingPropertyAlert(string property, string caption)
        {
            MessageBox.Show("Required Property Missing From SeldaNor.properties - " + property, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Does nothing for an empty grid. Only column 0 is changed, and other columns keep their
        /// normal selection colours.
        /// </summary>
        public static void RemoveCellSelectionHighlight(DataGridView grid)
        {
            if (grid.RowCount > 0)
            {
                // Saves column 0's default style in Tag for RestoreCellSelectionHighlight. Each
                // cell's selection colours are then set to the normal back and fore colours, so a
                // selected cell looks unselected.
                grid.Tag = grid.Columns[0].DefaultCellStyle;
                for (int i = 0; i < grid.RowCount; i++)
                {
                    grid.Rows[i].Cells[0].Style.SelectionBackColor = grid.Columns[0].DefaultCellStyle.BackColor;
                    grid.Rows[i].Cells[0].Style.SelectionForeColor = grid.Columns[0].DefaultCellStyle.ForeColor;
                }

            }

        }
        /// <summary>
        /// Does nothing unless Tag holds a DataGridViewCellStyle, which happens only after
        /// RemoveCellSelectionHighlight ran on a non-empty grid.
        /// </summary>
        public static void RestoreCellSelectionHighlight(DataGridView grid)
        {
            if (grid.RowCount > 0)
            {
                var cellStyle = grid.Tag as DataGridViewCellStyle;
                if (cellStyle != null)
                {
                    for (int i = 0; i < grid.RowCount; i++)
                    {
                        grid.Rows[i].Cells[0].Style.SelectionBackColor = cellStyle.SelectionBackColor;
                        grid.Rows[i].Cells[0].Style.SelectionForeColor = cellStyle.SelectionForeColor;
                    }

                    // Clearing Tag makes a second restore a no-op until the highlight is removed
                    // again.
                    grid.Tag = null;
                }
            }
        }

        /// <summary>
        /// Leaves every button unchanged when the list count differs from the grid row count, so
        /// the state is only set once grid and list agree. Buttons stay live only while focus is on
        /// the grid, on a control named with the "linkLabel_" prefix, or on the grid's cell editing
        /// text box.
        /// </summary>
        public static void SetEvidenceLinkButtonState(DataGridView grid, IList selectedEvidence, Control activeControl, LinkLabel addItem, LinkLabel removeItem, LinkLabel moveupItem, LinkLabel movedownItem)
        {
            log.Trace("SetEvidenceLinkButtonState...");
            if (selectedEvidence.Count == grid.RowCount)
            {
                if (activeControl != null &&
                    (activeControl.Name.Equals(grid.Name) ||
                     activeControl.Name.StartsWith("linkLabel_") ||
                     activeControl.GetType().Name.Equals("DataGridViewTextBoxEditingControl")))
                {
                    addItem.Enabled = true;
                    if (grid.RowCount > 0)
                    {
                        removeItem.Enabled = true;
                        // Assumes CurrentCell is set whenever rows exist. For example, with 3 rows
                        // and current row 2, move up is enabled and move down is disabled.
                        int currentRowIdx = grid.CurrentCell.RowIndex;
                        if (currentRowIdx > 0)
                        {
                            moveupItem.Enabled = true;
                        }
                        else
                        {
                            moveupItem.Enabled = false;
                        }

                        if (currentRowIdx < grid.RowCount - 1)
                        {
                            movedownItem.Enabled = true;
                        }
                        else
                        {
                            movedownItem.Enabled = false;
                        }

                    }
                    else
                    {
                        log.Debug("setEvidenceLinkButtonState - grid empty, disable 3 of 4 link buttons");
                        removeItem.Enabled = false;
                        moveupItem.Enabled = false;
                        movedownItem.Enabled = false;
                    }
                }
                else
                {
                    log.Debug("setEvidenceLinkButtonState - disable all");
                    DisableAllEvidenceLinkButtons(addItem, removeItem, moveupItem, movedownItem);
                }
            }
        }

        /// <summary>
        /// Needs a current cell; the item at its row is removed from the list, not the grid row
        /// itself.
        /// </summary>
        public static void RemoveEvidenceItem(DataGridView grid, IList selectedEvidence)
        {
            log.Trace("RemoveEvidenceItem...");
            int rowCount = grid.Rows.Count;
            int currentRowIxd = grid.CurrentCell.RowIndex;
            bool finalRowDeleted = false;
            // True when the current row is the last one. For example, with 3 rows and current
            // index 2, selection later moves to index 1, because index 2 no longer exists.
            if (rowCount == currentRowIxd + 1)
            {
                finalRowDeleted = true;
            }

            int currentColIdx = grid.CurrentCell.ColumnIndex;

            // After this, the list holds one item fewer than rowCount.
            selectedEvidence.RemoveAt(currentRowIxd);

            int nextint = 1;
            // Ids are renumbered 1..n in list order, so they stay consecutive after the gap.
            foreach (EvidenceItem ei in selectedEvidence)
            {
                ei.Id = nextint++;
            }
            if (selectedEvidence.Count > 0)
            {
                var selectColumnIdx = 0;
                if (currentColIdx == 0) { selectColumnIdx = 1; }

                // First selects row 0 in a column other than currentColIdx. This makes the next
                // assignment always a change to a different cell, even when it targets row 0.
                grid.CurrentCell = grid[selectColumnIdx, 0];
                if (!finalRowDeleted)
                {
                    grid.CurrentCell = grid[currentColIdx, currentRowIxd];
                }
                else
                {
                    grid.CurrentCell = grid[currentColIdx, currentRowIxd - 1];
                }
            }
        }

        public static void DisableAllEvidenceLinkButtons(LinkLabel add, LinkLabel remove, LinkLabel moveUp, LinkLabel moveDown)
        {
            add.Enabled = false;
            remove.Enabled = false;
            moveUp.Enabled = false;
            moveDown.Enabled = false;
        }


        #region DataGrid SwapDataRows

        /// <summary>
        /// direction is added to the current row index, so -1 moves the item up and +1 moves it
        /// down. The caller must keep the new index within the list, or Insert throws.
        /// </summary>
        public static void SwapDataRows_EvidenceGrid(DataGridView grid, int direction,
                                                            Collection<EvidenceItem> datasource,
                                                            string columnName)
        {
            int currentRowIdx = grid.CurrentRow.Index;
            var rowItem = datasource[currentRowIdx];
            int newPos = currentRowIdx + direction;
            // Remove then insert at newPos. For example, the item at index 2 with direction -1
            // lands at index 1, and the former index-1 item shifts to 2.
            datasource.RemoveAt(currentRowIdx);
            datasource.Insert(newPos, rowItem);
            int nextint = 1;
            foreach (EvidenceItem ei in datasource)
            {
                ei.Id = nextint++;
            }
            // Focus follows the moved item into the named column.
            grid.CurrentCell = grid[columnName, newPos];
        }

        #endregion

        public static Keys Control_M()
        {
            return Keys.M | Keys.Control;
        }

        public static void SetTextBoxCue(TextBox textBox, string cue)
        {
            // Reading Handle creates the native handle if it does not exist yet. A zero wParam
            // means the cue disappears while the box has focus.
            ProcessUtil.SendMessageW(textBox.Handle, EM_SETCUEBANNER, IntPtr.Zero, cue);
        }

        /// <summary>
        /// Returns the text unchanged if it measures narrower than contentWidth. Otherwise it
        /// rebuilds the text one character at a time, and each line that becomes too wide ends in
        /// "...". The rest of that line is skipped.
        /// </summary>
        public static string TrimTextToFit(string text, int contentWidth, System.Drawing.Font font)
        {
            var textSize = TextRenderer.MeasureText(text, font);

            if (textSize.Width < contentWidth)
            {
                return text;
            }

            int i = 0;
            var shortText = new StringBuilder();
            while (i < text.Length)
            {
                shortText.Append(text[i++]);
                textSize = TextRenderer.MeasureText(shortText.ToString(), font);

                // The first character that pushes the width past contentWidth starts the trimming
                // of this line.
                if (textSize.Width > contentWidth)
                {
                    shortText.Append("...");

                    // Remove(Length - 4, 1) deletes the character just before the three-dot
                    // suffix. This repeats until the text fits or only three characters remain.
                    while (shortText.Length > 3 && textSize.Width > contentWidth)
                    {
                        shortText.Remove(shortText.Length - 4, 1);
                        textSize = TextRenderer.MeasureText(shortText.ToString(), font);
                    }

                    // Skips the rest of the overlong line. The following '\r' or '\n' is then
                    // appended by the outer loop, so later lines are measured and trimmed the same
                    // way.
                    while (i < text.Length && text[i] != '\r' && text[i] != '\n')
                    {
                        i++;
                    }
                }
            }

            return shortText.ToString();
        }
    }
}
