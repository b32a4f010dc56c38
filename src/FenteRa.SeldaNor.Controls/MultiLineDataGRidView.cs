/*
 * Keeps text cells multi-line while they are edited. In edit mode, Enter is turned into
 * Shift+Enter, Escape is swallowed and Tab jumps to the row's first column. SetRowHeightForEdit
 * makes a row taller for editing, using the cell in EditableColumnName.
 */
using System;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using System.ComponentModel;

namespace FenteRa.SeldaNor.Controls {
  //============================================================================
  public class MultiLineDataGridView : DataGridView {

    //--------------------------------------------------------------------------
    public MultiLineDataGridView() {

      this.RowTemplate.Height = DEFAULT_ROW_HEIGHT;
      this.EditableColumnName = String.Empty;
    }

    public static readonly int DEFAULT_ROW_HEIGHT = 17;
    public static readonly int EDIT_ROW_HEIGHT = 34;

    [Category("Appearance")]
    [Description("Identified which column is editable so height can be adjusted")]
    public string EditableColumnName { get; set; }

    //--------------------------------------------------------------------------
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {

      if (this.CurrentCell is DataGridViewTextBoxCell &&
          CurrentCell.IsInEditMode) {
        if (keyData == Keys.Return || keyData == Keys.Enter) {
          // In SendKeys syntax "+~" is Shift+Enter, so the text box gets a new line instead of
          // ending the edit.
          SendKeys.Send("+~");
          return true;
        }
      }

      if (this.CurrentCell is DataGridViewTextBoxCell &&
          CurrentCell.IsInEditMode &&
          keyData == Keys.Escape) {
        // Returning true consumes Escape, so the edit is not cancelled.
        return true;
      }
      if (this.CurrentCell is DataGridViewTextBoxCell &&
          CurrentCell.IsInEditMode &&
          keyData == Keys.Tab) {
        this.CurrentCell = this[0, CurrentCell.RowIndex];
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    //--------------------------------------------------------------------------
    public void SetRowHeightForEdit(int row) {
      // Example: a row 30 high is under 34 - 3 = 31, so it grows to 34. A row 32 high with text
      // keeps its height. EditableColumnName must name an existing column before this is called.
      if (this[EditableColumnName, row].Value == null ||
          String.IsNullOrEmpty(this[EditableColumnName, row].Value.ToString()) ||
          this.Rows[row].Height < (EDIT_ROW_HEIGHT - 3)) {
        this.Rows[row].Height = EDIT_ROW_HEIGHT;
      }
    }
  }
}
