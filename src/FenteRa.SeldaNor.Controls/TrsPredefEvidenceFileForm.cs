/*
 * Lets the user give each file of a pipe-separated selection one predefined evidence item and then
 * hand the list to a TrsSendDocument subscriber. Load wraps each available file in an EvidenceFile
 * and adds it to bindingEvidenceFiles, which feeds the main grid through a BindingSource. The
 * predefined items fill a hidden popup grid. Clicking a valid row's Evidence Type cell opens that
 * popup next to the cell, and a click or Enter on a popup row runs assignEvidenceToFile. Send
 * validates the list and raises the event, and the form closes only when the handler sets
 * DocumentSent. SelectedEvidenceFiles, PredefinedEvidence and TrsCase must be set before the form
 * loads.
 */
using FenteRa.SeldaNor.DortaRen.Domain;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Model;
using FenteRa.SeldaNor.Controls.Properties;

namespace FenteRa.SeldaNor.Controls
{
    public partial class TrsPredefEvidenceFileForm : Form
    {
        /// <summary>
        /// One static logger is shared by every instance; its Trace calls follow the grid and popup
        /// events as they fire.
        /// </summary>
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(TrsPredefEvidenceFileForm));

        /// <summary>
        /// The designer also uses this as the Filename column's minimum width and the popup type
        /// column's width, and Load sets that popup column back to it.
        /// </summary>
        private const int DEFAULTWIDTH = 180; // grid default column width
        /// <summary>
        /// The only source of main grid rows. It is assigned once in the constructor so the
        /// BindingSource stays attached; Load clears and refills it rather than replacing it.
        /// </summary>
        private readonly BindingList<EvidenceFile> bindingEvidenceFiles;
        /// <summary>
        /// Becomes true only in button_SendDoc_Click after the handler reports DocumentSent; Load
        /// and Cancel reset it to false.
        /// </summary>
        private bool formAccepted = false; // Default to negative

        /// <summary>
        /// Starts with an empty delegate, so raising the event with no subscribers does not throw.
        /// </summary>
        public event TrsSendDocumentEventHandler TrsSendDocument = delegate { };

        /// <summary>
        /// True for every way the form closes except a completed send, including closing the window
        /// from its frame.
        /// </summary>
        public bool Cancelled { get { return !formAccepted; } }

        /// <summary>
        /// Required. Load throws InvalidOperationException when it is null, but only after both
        /// grids have been filled.
        /// </summary>
        public TrsArbitrationCase TrsCase { get; set; }
        /// <summary>
        /// File names separated by "|". Empty entries are dropped, so "a.pdf||b.pdf|" gives two
        /// files. Null makes Load throw ArgumentException.
        /// </summary>
        public string SelectedEvidenceFiles { get; set; }
        public List<AFFileType> ValidFileTypes { get; set; }
        public List<PredefinedEvidenceItem> PredefinedEvidence { get; set; }
        /// <summary>
        /// SpoolFolderPath, Cocode and Guid are passed through unchanged to
        /// EvidenceFile.CreateEvidenceFile for each selected file name.
        /// </summary>
        public string SpoolFolderPath { get; set; }
        public string Cocode { get; set; }
        public string Guid { get; set; }
        /// <summary>
        /// Placed in front of the title of every message box this form shows.
        /// </summary>
        public string FormTitlePrefix { get; set; }

        /// <summary>
        /// Auto-generation is turned off so each grid shows only its designer columns, which bind
        /// by DataPropertyName. Putting the BindingSource over the BindingList makes adds and
        /// removes show up in the grid. BringToFront raises the popup grid above the main grid it
        /// overlaps.
        /// </summary>
        public TrsPredefEvidenceFileForm()
        {
            InitializeComponent();
            dataGridView_EvidenceFiles.AutoGenerateColumns = false;
            dataGridView_EvidencePopup.AutoGenerateColumns = false;
            bindingEvidenceFiles = new BindingList<EvidenceFile>();

            var bindingSrc = new BindingSource();
            bindingSrc.DataSource = bindingEvidenceFiles;
            dataGridView_EvidenceFiles.DataSource = bindingSrc;
            dataGridView_EvidencePopup.BringToFront();
        }

        /// <summary>
        /// Load runs in this order: build the file list, set the buttons and empty-list message,
        /// bind the popup, then fill the case labels. A missing input stops it partway with an
        /// exception.
        /// </summary>
        private void TrsPredefEvidenceFileForm_Load(object sender, EventArgs e)
        {
            log.Trace("TrsPredefEvidenceFileForm_Load...");
            formAccepted = false; // Default to negative

            gvcol_EvidenceType.Width = DEFAULTWIDTH;

            // Load evidence file objects in the binding from the selected evidence list
            if (SelectedEvidenceFiles == null)
                throw new ArgumentException("SelectedEvidenceFiles cannot be null");
            // For example, "x.pdf|y.doc" gives two names, and each one becomes a separate
            // EvidenceFile wrapper.
            string[] selectedFilenames = this.SelectedEvidenceFiles.Split(new string[] { "|" },
                                                                          StringSplitOptions.RemoveEmptyEntries);
            bindingEvidenceFiles.Clear(); // clear the binding list                                  
            foreach (var fileName in selectedFilenames) {
                var evidWrapper = EvidenceFile.CreateEvidenceFile(SpoolFolderPath, fileName,
                                                                  Cocode, Guid, this.ValidFileTypes);
                // Files that are not available are left out of the list. Files that are available
                // but invalid stay in it and show a warning icon.
                if (evidWrapper.IsFileAvailable) {
                    bindingEvidenceFiles.Add(evidWrapper);
                }
            }

            // manage buttons
            button_SendDoc.Enabled = (bindingEvidenceFiles.Count > 0);
            // Focus goes to Send when at least one file was loaded, and to Cancel otherwise.
            if (button_SendDoc.Enabled) {
                button_SendDoc.Select();
            } else {
                button_Cancel.Select();
            }

            label_NoDataMsg.Text = Resources.WarningMsg_TrsNoEvidenceFiles;
            // The no-evidence message is visible exactly when the list is empty, because Send is
            // enabled only when the list is non-empty.
            label_NoDataMsg.Visible = !button_SendDoc.Enabled;

            // Load predefined evidence items to grid in the popup form
            if (PredefinedEvidence == null)
                throw new ArgumentException("PredefinedEvidence cannot be null");
            // The popup binds straight to the caller's list. Its columns show EnumeratedDocTypes
            // and UserDescription.
            dataGridView_EvidencePopup.DataSource = this.PredefinedEvidence;

            //____________________________________________            
            // populate case information
            if (TrsCase != null) {
                // These labels replace the designer's placeholder text with the case's formatted
                // values.
                label_Insured.Text = TrsCase.YourInsuredFormatted;
                label_ClaimNumber.Text = TrsCase.ClaimNumberFormatted;
                label_LossState.Text = TrsCase.LossState;
                label_LossDate.Text = TrsCase.LossDateFormatted;                
            } else {
                throw new InvalidOperationException("Form initialization error. The TrsCase property cannot be null.");
            }
        }


        /// <summary>
        /// Warnings are queued with BeginInvoke so the form finishes painting before the message
        /// box appears. The all-invalid check comes first, and the count check runs only when some
        /// file is valid. For example, 5 valid files and 3 predefined items give message arguments
        /// 5, 3 and 2.
        /// </summary>
        private void TrsPredefEvidenceFileForm_Shown(object sender, EventArgs e)
        {
            // Perform this only AFTER form is shown to user, in that order
            var validEvidFiles = (from o in bindingEvidenceFiles where o.IsValid == true select o).ToList().Count;

            if (bindingEvidenceFiles.Count > 0 && allFilesInvalid()) {
                // Show form fully first before showing the message box warning.
                this.BeginInvoke((MethodInvoker)(() => { 
                    WinformUtil.ShowNoValidEvidenceAlert(FormTitlePrefix + "No Valid Evidence Files");
                }));
                return;
            } else if (validEvidFiles > PredefinedEvidence.Count) {
                // Show form fully first before showing the message box warning.
                this.BeginInvoke((MethodInvoker)(() => {
                    // More valid files selected than available predefined evidence
                    var sMsg = string.Format(Resources.WarningMsg_TrsTooManyEvidenceFiles, validEvidFiles,
                                                                       PredefinedEvidence.Count,
                                                                       validEvidFiles - PredefinedEvidence.Count);
                    WinformUtil.ShowAlertMessageBox(FormTitlePrefix + "File Selection Warning", sMsg);
                }));
                return;
            }
        }


        /// <summary>
        /// Returns true as soon as no file has IsValid set, which includes an empty list. That is
        /// why Shown checks Count &gt; 0 first.
        /// </summary>
        bool allFilesInvalid()
        {
            bool allInvalid = true;

            foreach (var efObj in bindingEvidenceFiles) {
                if (efObj.IsValid) {
                    allInvalid = false;
                    break;
                }
            }

            return allInvalid;
        }


        /// <summary>
        /// A click on an empty part of the form closes the popup if it is open.
        /// </summary>
        private void TrsPredefEvidenceFileForm_Click(object sender, EventArgs e)
        {
            log.Trace("TrsPredefEvidenceFileForm_Click...");
            if (dataGridView_EvidencePopup.Visible)
                hidePopupGrid();
        }

        private void dataGridView_EvidenceFiles_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
        }

        /// <summary>
        /// Handles two columns. The Evidence Type column opens the popup for valid rows, and the
        /// Delete column removes the row. A RowIndex of -1 means the header and is ignored.
        /// </summary>
        private void dataGridView_EvidenceFiles_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            log.Trace("dataGridView_EvidenceFiles_CellContentClick... ");
            DataGridView dataGridView = (DataGridView)sender;
            if (dataGridView.Columns[e.ColumnIndex].Name.Equals(dgvcol_EvidenceTypes.Name) && e.RowIndex > -1) {
                log.Trace("dataGridView_EvidenceFiles_CellContentClick... buttonColumnCell clicked");

                if ((dataGridView_EvidenceFiles.Rows[e.RowIndex].DataBoundItem as EvidenceFile).IsValid) {
                    int rowHeight = dataGridView_EvidenceFiles.Rows[e.RowIndex].Height;
                    var cellRect = dataGridView_EvidenceFiles.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);

                    // The cell rectangle is relative to the grid, so the grid's offset is added to
                    // it. With the designer's Left of 26, X becomes the cell X plus 14.
                    cellRect.X += dataGridView_EvidenceFiles.Left - 12;
                    // Rows 156 or more pixels down the grid get the popup above them, and the rest
                    // get it below. With Top 123 and popup Height 114, Y=160 gives
                    // 123+160-114=169, while Y=40 with a 22-pixel row gives 40+123+22=185.
                    if (cellRect.Y >= 156) {
                        cellRect.Y = dataGridView_EvidenceFiles.Top + cellRect.Y - dataGridView_EvidencePopup.Height;
                    } else {
                        cellRect.Y = cellRect.Y + dataGridView_EvidenceFiles.Top + rowHeight;
                    }
                    var pt = new Point(cellRect.X, cellRect.Y);
                    showPopupGrid(pt);
                } else {
                    // Do nothing for invalid file
                }
                return;
            }

            if (dataGridView.Columns[e.ColumnIndex].Name.Equals(dgvcol_Delete.Name) && e.RowIndex > -1) {
                int curRowIdx = e.RowIndex;
                var row = dataGridView_EvidenceFiles.Rows[curRowIdx];
                var evidFile = row.DataBoundItem as EvidenceFile;
                log.Debug("Deleting grid row, filename = " + evidFile.FileName);

                // Focus moves to the row above the deleted one, or to row 0 when the first row is
                // deleted. After the removal, row 0 holds what was the second row.
                int rowToFocus = (curRowIdx == 0) ? 0 : curRowIdx - 1;
                // Confirmation is asked only when the file already has an evidence type. When
                // asked, the row is removed only on Yes.
                if (evidFile.EvidenceDescrDocTypes.Count > 0) {
                    // Only need to ask for confirmation if there is an evidence description
                    var rslt = MessageBox.Show("Delete \"" + evidFile.FileName + "\"?\nAre you sure?  This can't be undone.",
                                               FormTitlePrefix + "Delete Confirmation",
                                               MessageBoxButtons.YesNo);
                    if (rslt == DialogResult.Yes)
                        removeObjectFileGridRow((dataGridView_EvidenceFiles.Rows[curRowIdx].DataBoundItem as EvidenceFile), evidFile.FullPath, rowToFocus);
                } else {
                    // No confirmation needed.  We reasonably assume the user knows what he wants to remove from the list.
                    removeObjectFileGridRow((dataGridView_EvidenceFiles.Rows[curRowIdx].DataBoundItem as EvidenceFile), evidFile.FullPath, rowToFocus);
                }
            }
        }


        /// <summary>
        /// Removing the item from the binding list also removes its grid row, and then
        /// FileUtil.DeleteFile is called on the file path. If rows remain, the current cell moves
        /// to rowToFocus. If none remain, the form goes back to the empty state Load sets: Send
        /// disabled, Cancel focused and the message visible.
        /// </summary>
        private void removeObjectFileGridRow(EvidenceFile evidFile, string path, int rowToFocus)
        {
            // remove from binding list, and from the data grid
            bindingEvidenceFiles.Remove(evidFile);
            // delete the supporting file itself
            FileUtil.DeleteFile(path);

            if (bindingEvidenceFiles.Count > 0) {
                dataGridView_EvidenceFiles.CurrentCell = dataGridView_EvidenceFiles.Rows[rowToFocus].Cells[0];
            } else {
                // no more evidence  
                button_SendDoc.Enabled = false;
                button_Cancel.Select();
                label_NoDataMsg.Text = Resources.WarningMsg_TrsNoEvidenceFiles;
                label_NoDataMsg.Visible = !button_SendDoc.Enabled;
            }
        }


        /// <summary>
        /// The Delete column always shows image 2 of imageList_Icons. The Status column shows image
        /// 0 for a valid, existing file that passes validation and image 3 if it does not pass. It
        /// shows image 1 for an invalid file or a missing one.
        /// </summary>
        private void dataGridView_EvidenceFiles_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Set the delete x-icon and the status icon of each row
            if (e.ColumnIndex == dgvcol_Delete.Index && e.RowIndex > -1) {
                log.Trace("dataGridView_EvidenceFiles_CellFormatting... dgvcol_Delete, row=" + e.RowIndex.ToString());
                e.Value = imageList_Icons.Images[2];
                e.FormattingApplied = true;
            } else if (e.ColumnIndex == dgvcol_Status.Index && e.RowIndex > -1) {
                log.Trace("dataGridView_EvidenceFiles_CellFormatting... dgvcol_Status, row=" + e.RowIndex.ToString());
                var evidFile = dataGridView_EvidenceFiles.Rows[e.RowIndex].DataBoundItem as EvidenceFile;
                var imgIdx = 0; // icon_ok_16x16
                if (evidFile.IsValid) {
                    if (File.Exists(evidFile.FullPath)) {
                        imgIdx = (evidFile.PassesValidation) ? 0 : 3; // ok icon 16x16, or not ready icon 16x16 (blank)
                    } else {
                        // Formatting also changes the model here. A valid file that has
                        // disappeared from disk gets IsFileAvailable set to false.
                        evidFile.IsFileAvailable = false;
                        // file not found, mark it as no longer available, 
                        // and display warning delete icon.
                        imgIdx = 1; // icon_warning_16x16
                    }
                } else {
                    imgIdx = 1; // icon_warning_16x16
                }
                e.Value = imageList_Icons.Images[imgIdx];
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// The Filename tooltip checks size first, then type, then existence, and the first failure
        /// decides the text. An empty string means no tooltip is shown.
        /// </summary>
        private void dataGridView_EvidenceFiles_CellToolTipTextNeeded(object sender, 
                                                                      DataGridViewCellToolTipTextNeededEventArgs e)
        {
            log.Trace("dataGridView_EvidenceFiles_CellToolTipTextNeeded... ");
            if (e.ColumnIndex == dgvcol_Delete.Index && e.RowIndex > -1) {
                var evidFile = dataGridView_EvidenceFiles.Rows[e.RowIndex].DataBoundItem as EvidenceFile;
                e.ToolTipText = "Remove file \"" + evidFile.FileName + "\" from this list";
                return;
            } 
            
            if (e.ColumnIndex == dgvcol_Filename.Index && e.RowIndex > -1) {
                var evidFile = dataGridView_EvidenceFiles.Rows[e.RowIndex].DataBoundItem as EvidenceFile;
                if (!evidFile.IsFileSizeValid) {
                	e.ToolTipText = "Document file size is not valid or it exceeds the maximum limit";
                    return;
                } 
                
                if (!evidFile.IsFileTypeValid) {
                    e.ToolTipText = "Document type [" + Path.GetExtension(evidFile.FileName) + "] is currently not supported";
                    return;
                } 
                
                if (!File.Exists(evidFile.FullPath)) {
                    log.Warn("Unexpected issue on tooltip display, file must have been removed from the spool folder");
                    e.ToolTipText = "File no longer exists in the spool folder";
                    return;
                } 
                
                e.ToolTipText = string.Empty;
            }
        }

        /// <summary>
        /// The Evidence Type button cells are drawn by hand. The background, border, focus and
        /// selection parts are painted, but not the button content. Then either a placeholder or
        /// the assigned evidence text is drawn, with a down arrow in front and trimmed to the cell
        /// width. Setting Handled stops the default drawing.
        /// </summary>
        private void dataGridView_EvidenceFiles_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {            
            // Set the combo box column's value, having the Description column as default text
            if (e.ColumnIndex == dgvcol_EvidenceTypes.Index && e.RowIndex > -1) {
                var evidFile = dataGridView_EvidenceFiles.Rows[e.RowIndex].DataBoundItem as EvidenceFile;

                // A factor of 1.00 leaves the trim width equal to the cell width, and the text is
                // drawn 4 pixels below the top of the cell.
                float charWidthPercentAdjust = 1.00F; // Font compensation for cell bounds calculation
                var cellStyle = dataGridView_EvidenceFiles.DefaultCellStyle;
                int charHeightAdjust = 4;
                // Paint the cell's background before everything else
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border |
                                      DataGridViewPaintParts.ContentBackground |
                                      DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus |
                                      DataGridViewPaintParts.SelectionBackground);

                string downArrow = "\u25BC ";
                string placeHolderValue = downArrow + "Select Evidence...";
                if (evidFile.EvidenceDescrDocTypes.Count > 0) {
                    placeHolderValue = WinformUtil.TrimTextToFit(
                                       string.Format("{0}", downArrow + e.FormattedValue?.ToString()),
                                       (int)(e.CellBounds.Width * charWidthPercentAdjust), 
                                       cellStyle.Font);
                }

                // Valid files get black text and invalid files get the system gray, matching their
                // disabled behaviour in CellContentClick.
                using (var brush = evidFile.IsValid ? new SolidBrush(Color.Black)
                                                    : new SolidBrush(System.Drawing.SystemColors.GrayText)) {
                    e.Graphics.DrawString(placeHolderValue, cellStyle.Font, brush,
                                          e.CellBounds.X, e.CellBounds.Y + charHeightAdjust);
                }

                e.Handled = true;
            } else if (e.RowIndex > -1 && e.ColumnIndex == 0) {
                // for debugging purposes only
                log.Trace("Repainting status column, row=" + e.RowIndex.ToString());
            }
        }


        /// <summary>
        /// A click inside the grid that lands outside any cell, row or header hides the popup.
        /// </summary>
        private void dataGridView_EvidenceFiles_MouseClick(object sender, MouseEventArgs e)
        {
            var hitTest = dataGridView_EvidenceFiles.HitTest(e.X, e.Y);
            if (hitTest.Type == DataGridViewHitTestType.None)
                hidePopupGrid();
        }


        [Obsolete("addDropdownSymbol is not useful at this point", true)]
        string addDropdownSymbol(string originalStr, Font font, int maxWidth)
        {
            StringBuilder sb = new StringBuilder(originalStr);
            sb.Append("▼");
            string blank = " ";
            Size sz = TextRenderer.MeasureText(sb.ToString(), font);
            if (sz.Width < maxWidth) {
                while (sz.Width < maxWidth) {
                    sb.Insert(originalStr.Length, blank);
                    sz = TextRenderer.MeasureText(sb.ToString(), font);
                }
            } else {
                int pos = sb.ToString().IndexOf("...");
                sb.Remove(pos, 1);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Select gives the popup focus. That lets its KeyDown handler receive Enter and its Leave
        /// handler close it when focus moves away.
        /// </summary>
        private void showPopupGrid(Point pt)
        {
            dataGridView_EvidencePopup.Location = pt;
            dataGridView_EvidencePopup.Enabled = true;
            dataGridView_EvidencePopup.Visible = true;
            dataGridView_EvidencePopup.Select();
        }

        /// <summary>
        /// Besides hiding it, the popup is disabled and moved to the origin, and its current cell
        /// goes back to the first row so the next opening starts at the top.
        /// </summary>
        private void hidePopupGrid()
        {
            dataGridView_EvidencePopup.Visible = false;
            dataGridView_EvidencePopup.Location = new Point(0, 0);
            dataGridView_EvidencePopup.Enabled = false;
            if (dataGridView_EvidencePopup.Rows.Count > 0)
                dataGridView_EvidencePopup.CurrentCell = dataGridView_EvidencePopup.Rows[0].Cells[0];
        }

        /// <summary>
        /// Header clicks (RowIndex -1) are ignored. Refresh repaints the main grid so the newly
        /// assigned text shows in the custom-painted cell.
        /// </summary>
        private void dataGridView_EvidencePopup_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            log.Trace("dataGridView_EvidencePopup_CellClick... ");
            if (e.RowIndex > -1) {
                assignEvidenceToFile(e.RowIndex);
                hidePopupGrid();
                dataGridView_EvidenceFiles.Refresh(); // force refresh row Height
            }
        }


        /// <summary>
        /// Enter assigns the popup's current row. Setting Handled stops the grid's default Enter
        /// behaviour of moving down a row.
        /// </summary>
        private void dataGridView_EvidencePopup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) {
                log.Trace("dataGridView_EvidencePopup_KeyDown... EnterKey");
                int rowIdx = dataGridView_EvidencePopup.CurrentCell.RowIndex;
                if (rowIdx > -1) {
                    assignEvidenceToFile(rowIdx);
                    hidePopupGrid();
                    e.Handled = true;
                    dataGridView_EvidenceFiles.Refresh(); // force refresh row Height
                }
            }
        }

        /// <summary>
        /// The target file is the main grid's CurrentRow, so this relies on that row still being
        /// the one whose cell opened the popup. Each file holds at most one description, so only
        /// the first description of each other file is compared by Id.
        /// </summary>
        private void assignEvidenceToFile(int rowIndex)
        {
            PredefinedEvidenceItem evidItemObj = (dataGridView_EvidencePopup.Rows[rowIndex].DataBoundItem as PredefinedEvidenceItem);
            log.Debug("Selected evidence: "+ evidItemObj.Id.ToString() +"|| " + evidItemObj.EnumeratedDocTypes + "|| " + evidItemObj.UserDescription);
            // When evidence description is re-assigned, the user comment for the description gets reset.

            EvidenceFile currentFile = dataGridView_EvidenceFiles.CurrentRow.DataBoundItem as EvidenceFile;
            EvidenceFile otherFile = null;
            // Note that for TRS, only one evidence description item can be assigned to the file

            // refuse to assign evidence info if selected item is currently in use other evidence file
            // using LINQ to search for the predefined evidence in other file
            var evidFiles = (from f in bindingEvidenceFiles
                            where f.EvidenceDescrDocTypes.Count > 0 && f.FileName != currentFile.FileName
                            select f).ToList();
            foreach (var efObj in evidFiles) {
                // if the doctype is the same, this predefined evidence is already in use by the other file.
                if (evidItemObj.Id == efObj.EvidenceDescrDocTypes[0].Id) {
                    otherFile = efObj;
                    break;
                }
            }

            // If file A already holds item 7 and the user picks 7 for file B, Yes clears A's list
            // and continues, while No returns and leaves both files unchanged.
            if (otherFile != null) {
                var rslt = MessageBox.Show(Resources.WarningMsg_TrsPredefinedEvidenceDuplicate, 
                                           FormTitlePrefix + "Evidence Item Already in Use",
                                           MessageBoxButtons.YesNo, 
                                           MessageBoxIcon.Warning, 
                                           MessageBoxDefaultButton.Button1);
                if (rslt == DialogResult.Yes) {
                    // remove the selected evidence from the other evidence item
                    otherFile.EvidenceDescrDocTypes.Clear(); // should have only 1 item for TRS
                    // proceed with assigning this selected evidence to the current file
                }
                else if (rslt == DialogResult.No)
                    return;
            }
            
            // The new description starts with an empty user description. Clearing the list before
            // adding it keeps exactly one description on the current file.
            var evidDescr = new EvidenceDescription(evidItemObj.Id);
            evidDescr.DocumentType = evidItemObj.EnumeratedDocTypes;
            //initialize user description with string.empty 
            evidDescr.UserDescription = string.Empty;

            // Remove the current evidence description and replace it with the selected predefined evidence
            currentFile.EvidenceDescrDocTypes.Clear(); // should have only 1 item for TRS
            currentFile.EvidenceDescrDocTypes.Add(evidDescr);
        }

        private void dataGridView_EvidencePopup_Leave(object sender, EventArgs e)
        {
            log.Trace("dataGridView_EvidencePopup_Leave... ");
            hidePopupGrid();
        }

        /// <summary>
        /// Send, Cancel and the grid are disabled while validation and the synchronous event run,
        /// so a second click cannot start another send. The form closes only when a handler sets
        /// DocumentSent.
        /// </summary>
        private void button_SendDoc_Click(object sender, EventArgs e)
        {
            log.Info("button_SendDoc_Click...");
            button_SendDoc.Enabled = false;
            button_Cancel.Enabled = false;
            dataGridView_EvidenceFiles.Enabled = false;

            bool passed = validateTrsRequiredItems();            
            if(passed)
            {
                log.Debug("All TRS required items are valid");
                TrsSendDocumentEventArgs args = new TrsSendDocumentEventArgs();
                args.TrsCase = this.TrsCase;
                // ToList passes the handler a new list holding the same EvidenceFile objects as
                // the binding list.
                args.EvidenceFiles = bindingEvidenceFiles.ToList();
                args.EvidenceItems = null; // Not used for TRS
                args.PredefinedEvidence = null; // No longer used for TRS
                args.AllPredefinedEvidence = this.PredefinedEvidence; // evidence items selection.                

                TrsSendDocument(this, args);
                if (args.DocumentSent) {
                    formAccepted = true;
                    this.Close();
                }
            }

            // Reached when validation fails or the send is not reported as done, so the user can
            // correct the files and try again.
            button_SendDoc.Enabled = true;
            button_Cancel.Enabled = true;
            dataGridView_EvidenceFiles.Enabled = true;
        }

        /// <summary>
        /// Invalid files are skipped. The first valid file without an evidence type triggers an
        /// alert, and its row is selected. The grid is enabled again first because Send disabled it
        /// before calling this. The result is true only when at least one file is valid and every
        /// valid file has a type.
        /// </summary>
        bool validateTrsRequiredItems()
        {
            bool passed = true; // default looping variable to true, just like pessimist
            bool allInvalidFiles = true; // default looping variable to true, just like optimist,                                        

            foreach (EvidenceFile evidFile in bindingEvidenceFiles) {
                if (evidFile.IsValid) {
                    allInvalidFiles = false;
                    // Need to check for missing evidence doc for this file.
                    if (evidFile.EvidenceDescrDocTypes.Count == 0) {
                        passed = false;
                        WinformUtil.ShowEvidenceTypeMissingAlert(FormTitlePrefix + "No Evidence Type Specified", evidFile.FileName);
                        dataGridView_EvidenceFiles.Enabled = true;
                        // focus for easy editing experience
                        int foundAtIdx = searchEvidenceFileGrid(evidFile.FileName, "dgvcol_Filename");
                        dataGridView_EvidenceFiles.CurrentCell = dataGridView_EvidenceFiles.Rows[foundAtIdx].Cells[0];
                        dataGridView_EvidenceFiles.Select();
                        break;
                    }
                }
            }

            // If no file is valid, the alert is shown and focus goes to the first row.
            if (allInvalidFiles) {
                passed = false;
                WinformUtil.ShowNoValidEvidenceAlert(FormTitlePrefix + "No Valid Evidence Files");                
                dataGridView_EvidenceFiles.Enabled = true;
                // focus to the 1st item in the list for easy editing experience
                dataGridView_EvidenceFiles.CurrentCell = dataGridView_EvidenceFiles.Rows[0].Cells[0];
                dataGridView_EvidenceFiles.Select();
            }

            return passed;
        }


        /// <summary>
        /// Scans the rows in order and compares each cell's value string with filename using
        /// String.Equals, which is case-sensitive. Returns the first matching row index, or -1 when
        /// nothing matches.
        /// </summary>
        int searchEvidenceFileGrid(string filename, string gridColumnName)
        {
            int idx = -1;
            DataGridViewRow dataRow = dataGridView_EvidenceFiles.Rows.Cast<DataGridViewRow>()
                                                 .FirstOrDefault(r => r.Cells[gridColumnName].Value.ToString().Equals(filename));
            if (dataRow != null) {
                idx = dataRow.Index;
            }
            return idx;
        }


        /// <summary>
        /// The designer also gives this button DialogResult.Cancel. Leaving formAccepted false
        /// makes Cancelled report true.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            formAccepted = false; // Default to negative
            this.Close();
        }
    }
}
