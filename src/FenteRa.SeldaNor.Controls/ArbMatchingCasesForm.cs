/*
 * Shows the matching arbitration cases in two grids, one for OLF cases and one for TRS cases, and
 * lets the user pick one case with radio buttons drawn over each grid's Selected check box column.
 * The caller fills the form with InitializeArbCaseList and sets CaseNumber and IsCaseNumberDocket
 * before the form loads, because Load reads all of them. After the form closes, the caller reads
 * SelectedArbCase. The pick is stored only in the Selected flags on the case objects. The click
 * and Space handlers clear the other grid's flags and move the pick within a grid, OK checks the
 * pick, and closing without acceptance clears every flag. Panel positions and the two form sizes
 * come from the designer layout, and each InitializeArbCaseList call rearranges them so that only
 * grids with cases are visible.
 */
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// This dialog lets the user pick exactly one OLF or TRS arbitration case. After it closes,
    /// SelectedArbCase returns the pick, or null if the dialog was cancelled.
    /// </summary>
    public class ArbMatchingCasesForm : Form
    {
        /// <summary>
        /// ROWTOPMARGIN offsets both the radio glyph and the hand-drawn text from the top of the
        /// cell, so the two line up.
        /// </summary>
        private const int ROWTOPMARGIN = 4;
        /// <summary>
        /// RenderRadioButton uses this as the side of the square glyph and centres it across the
        /// width of the Selected cell.
        /// </summary>
        private const int RADIOBUTTONSIZE = 15;
        /// <summary>
        /// Both DataBindingComplete handlers use this as the pixel height of one text line when
        /// they size a row whose adverse company value spans several lines.
        /// </summary>
        private const int LINEHEIGHT = 14;

        /// <summary>
        /// These are captured from the designer layout in the constructor and are not changed
        /// afterwards.
        /// </summary>
        private Point TOPLOCATION;
        /// <summary>
        /// BOTTOMLOCATION is the OLF panel's designer slot, (3, 254), which sits below the TRS
        /// panel's slot, (3, 75).
        /// </summary>
        private Point BOTTOMLOCATION;
        /// <summary>
        /// This is the outer size with both grid panels stacked. It is restored whenever both grids
        /// have cases, even if an earlier call shrank the form.
        /// </summary>
        private Size FORMSIZELARGE;
        /// <summary>
        /// This size is used whenever only one of the two grids has cases.
        /// </summary>
        private Size FORMSIZESMALL;
        /// <summary>
        /// ChangeCellColor creates this on the first expired due date it formats and reuses it for
        /// every expired cell after that.
        /// </summary>
        private System.Drawing.Font boldCellFont;

        /// <summary>
        /// This is true only after OK has passed its checks. FormClosing reads it to decide whether
        /// to keep the pick.
        /// </summary>
        private bool formAccepted;

        /// <summary>
        /// Load widens these two columns from these fixed base widths. Because of that, a form that
        /// loads again does not add another 50 and 65 pixels on top of the last widening.
        /// </summary>
        private readonly int olfYourInsuredColWidth;
        private readonly int olfAdverseCompanyColWidth;

        /// <summary>
        /// Both lists hold the case objects passed to InitializeArbCaseList, not copies. The grids
        /// bind to them, and each object's Selected flag is the pick that SelectedArbCase reads.
        /// </summary>
        private readonly BindingList<OlfArbitrationCase> bindingOlfArbCases;
        private readonly BindingList<TrsArbitrationCase> bindingTrsArbCases;

        // CONTROLS
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_Heading;
        /// <summary>
        /// This grid sits inside panel_OlfArb, so moving or hiding that panel moves or hides the
        /// grid and its heading with it.
        /// </summary>
        private System.Windows.Forms.DataGridView GridView_OlfArbCases;
        private System.Windows.Forms.Label label_Info2;
        private System.Windows.Forms.Label label_Info1;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_ClaimOrDocket;
        /// <summary>
        /// This grid sits inside panel_TrsArb, which is never moved and is only shown or hidden.
        /// </summary>
        private System.Windows.Forms.DataGridView GridView_TrsArbCases;
        private System.Windows.Forms.Panel panel_OKCancelButtons;
        private System.Windows.Forms.Label label_OlfGridHeading;
        private System.Windows.Forms.Label label_TrsGridHeading;
        private System.Windows.Forms.Panel panel_OlfArb;
        private System.Windows.Forms.Panel panel_TrsArb;
        private System.Windows.Forms.Panel panel_Footer;
        /// <summary>
        /// This column is bound to Id, which InitializeOlfArbCaseList overwrites with a 1-based row
        /// number.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_OlfGridId;
        /// <summary>
        /// The Selected columns are read-only to the user. Only ToggleRadioButton writes to them,
        /// by setting the cell value in code.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn GridCol_OlfSelected;
        /// <summary>
        /// Load hides this column when CaseNumber is itself a docket number and gives its width to
        /// two other columns.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_OlfDocketNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_OlfYourRole;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_OlfYourInsured;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_OlfAdverseCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_OlfAdverseClaimNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_OlfProgram;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_OlfLossDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_OlfLossState;
        /// <summary>
        /// The CellFormatting handler turns this column red and bold for cases whose
        /// MaterialDueDateExpired is true.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_OlfMaterialsDueDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_TrsGridId;
        private System.Windows.Forms.DataGridViewCheckBoxColumn GridCol_TrsSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_TrsYourInsured;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_TrsAdvCompanyInsured;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_TrsAdvClaimNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_TrsLossDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCol_TrsLossState;

        // PROPERTIES
        public string CaseNumber { get; set; }
        /// <summary>
        /// Load uses this to choose whether CaseNumber is shown through
        /// AFCaseUtil.FormatDocketNumber and whether the docket column is visible.
        /// </summary>
        public bool IsCaseNumberDocket { get; set; }
        /// <summary>
        /// This exposes the live binding list, so changes made through it appear in the grid.
        /// </summary>
        public IList<OlfArbitrationCase> OlfArbitrationCases
        {
            // Only the OLF list is exposed this way. The TRS list can be reached only through
            // InitializeArbCaseList and SelectedArbCase.
            get { return bindingOlfArbCases;}
        }
        // DELEGATES
        public DialogCaptionSetterType DialogCaptionMethod { get; set; }
        /// <summary>
        /// DialogCaptionMethod must be set before an alert can be shown. Invoking an unset delegate
        /// throws.
        /// </summary>
        protected string GetDialogCaption(string partialTitle)
        {
            // Both alerts in Button_Ok_Click build their caption through this delegate.
            return DialogCaptionMethod(partialTitle);
        }

        // FORM METHODS     
        public ArbMatchingCasesForm()
        {
            // Every statement below reads controls that this call creates, so it must come first.
            InitializeComponent();

            // SAVE ORIGINAL FORM SIZES AND LOCATIONS
            TOPLOCATION = panel_TrsArb.Location;
            BOTTOMLOCATION = panel_OlfArb.Location;
            FORMSIZELARGE = this.Size;
            // This is taken from the designer layout, so it must run after InitializeComponent.
            // The small size is one 175-high grid panel shorter than the large one, leaving room
            // for a single grid.
            FORMSIZESMALL = new Size(this.Size.Width, this.Size.Height - panel_OlfArb.Size.Height);

            // The lists are created once and never replaced. Later fills and clears only change
            // their contents, so the grid bindings set up below stay valid.
            bindingOlfArbCases = new BindingList<OlfArbitrationCase>();
            bindingTrsArbCases = new BindingList<TrsArbitrationCase>();

            // SET THE DATASOURCES FOR THE GRID VIEWS
            GridView_OlfArbCases.AutoGenerateColumns = false;
            // With column generation off, each grid shows only its designer columns, and each
            // column gets its value through its DataPropertyName.
            GridView_TrsArbCases.AutoGenerateColumns = false;

            // BindingList raises ListChanged on Add and Clear, so the grid adds or drops rows as
            // the list is filled or emptied.
            var olfArbCasesDataSource = new BindingSource { DataSource = bindingOlfArbCases };
            GridView_OlfArbCases.DataSource = olfArbCasesDataSource;

            var trsArbCasesDataSource = new BindingSource { DataSource = bindingTrsArbCases };
            GridView_TrsArbCases.DataSource = trsArbCasesDataSource;
            
            // SAVE COLUMN WIDTHS ADJUSTED FOR SHOWING DOCKET COLUMN
            olfYourInsuredColWidth = this.GridCol_OlfYourInsured.Width;
            // These are read before any Load has widened the columns, so they hold the designer
            // widths of 125 and 188.
            olfAdverseCompanyColWidth = this.GridCol_OlfAdverseCompany.Width;

        }
        /// <summary>
        /// Load reads the list counts and the CaseNumber properties as they are at that moment, so
        /// InitializeArbCaseList and the property setters must be called before the form is shown.
        /// </summary>
        private void ArbMatchingCasesForm_Load(object sender, System.EventArgs e)
        {
            // SET CASE NUMBER LABEL
            if (IsCaseNumberDocket)
            {
                label_ClaimOrDocket.Text = AFCaseUtil.FormatDocketNumber(CaseNumber);
                this.GridCol_OlfDocketNumber.Visible = false;
                // Hiding the 115-wide docket column frees its space: 50 pixels go to Your Insured,
                // which becomes 125 + 50 = 175, and 65 go to Adverse Company, which becomes 188 +
                // 65 = 253, for 50 + 65 = 115 in total.
                this.GridCol_OlfYourInsured.Width = olfYourInsuredColWidth + 50;
                this.GridCol_OlfAdverseCompany.Width = olfAdverseCompanyColWidth + 65;
            }
            else
            {
                // This branch puts back the designer layout, undoing an earlier docket-mode Load
                // on the same form.
                label_ClaimOrDocket.Text = CaseNumber;
                this.GridCol_OlfDocketNumber.Visible = true;
                this.GridCol_OlfYourInsured.Width = olfYourInsuredColWidth;
                this.GridCol_OlfAdverseCompany.Width = olfAdverseCompanyColWidth;
            }
            // This is reset on every Load, so a reused form instance starts out not accepted.
            formAccepted = false;

            // SET FOCUS ON THE GRID THAT IS SHOWING
            if (bindingOlfArbCases.Count >= 1 && bindingTrsArbCases.Count == 0)
            {
                // The OLF grid gets focus only when it is the only grid with rows.
                GridView_OlfArbCases.Select();
            }
            else if (bindingOlfArbCases.Count == 0 && bindingTrsArbCases.Count >= 1)
            {
                GridView_TrsArbCases.Select();
            }
            else
            {
                // When both grids are empty, focus also goes to the TRS grid.
                GridView_TrsArbCases.Select();
            }
        }
        /// <summary>
        /// Shown runs after Load. When both grids have rows, Load has focused the TRS grid, so the
        /// OLF grid would otherwise keep its default selection highlight while it is not focused.
        /// </summary>
        private void ArbMatchingCasesForm_Shown(object sender, System.EventArgs e)
        {
            // IF BOTH GRIDS ARE SHOWING THEN NEED TO REMOVE SELECTION HIGHTLIGHT
            if (bindingOlfArbCases.Count > 0 && bindingTrsArbCases.Count > 0)
            {
                // This matches what the OLF grid's Leave handler does when focus moves away.
                WinformUtil.RemoveCellSelectionHighlight(GridView_OlfArbCases);
            }
        }

        // METHODS
        public void InitializeArbCaseList(List<ArbitrationCase> allMatchingCases)
        {
            // A case that is of neither subclass shows in no grid, but it still counts in
            // allMatchingCases.Count.
            var olfArbCases = allMatchingCases.OfType<OlfArbitrationCase>().ToList();
            // OfType keeps the caller's order. TRS cases are not sorted, so their row numbers
            // follow the input list.
            var trsArbCases = allMatchingCases.OfType<TrsArbitrationCase>().ToList();

            // The Ids assigned next follow this DocketNumber order.
            if (olfArbCases.Count >= 2)
            {
                // SORT BY DOCKET NUMBER
                olfArbCases = olfArbCases.OrderBy(o => o.DocketNumber).ToList();
            }
            // The OLF binding list is filled first so that the single-case check below can read
            // its count.
            InitializeOlfArbCaseList(olfArbCases);
            // A row is pre-selected only when the whole result is a single case. One OLF case plus
            // one TRS case leaves both unselected. The check reads the binding list after it has
            // been filled.
            if (allMatchingCases.Count == 1 && bindingOlfArbCases.Count == 1)
            {
                // For example, if the result is one OLF case and nothing else, both counts are 1,
                // so the row shows a checked radio and OK accepts it at once.
                bindingOlfArbCases[0].Selected = true;
            }

            InitializeTrsArbCaseList(trsArbCases);
            if (allMatchingCases.Count == 1 && bindingTrsArbCases.Count == 1)
            {
                // The same rule applies to a lone TRS case. A lone OLF case and a lone TRS case
                // can never both be pre-selected, because the total count would then be 2.
                bindingTrsArbCases[0].Selected = true;
            }

            // ADJUST FORM PLACEMENT
            bool showTrsGrid = true;
            // The show flags follow the local lists, which hold the same cases as the binding
            // lists just filled.
            bool showOlfGrid = true;
            if (trsArbCases.Count == 0) { showTrsGrid = false; }
            if (olfArbCases.Count == 0) { showOlfGrid = false; }

            // BOTH TRS AND OLF
            if (showTrsGrid & showOlfGrid)
            {
                // TOPLOCATION is the TRS panel's designer slot and BOTTOMLOCATION the OLF panel's.
                // With only OLF cases, the OLF panel moves up into the TRS slot.
                panel_OlfArb.Location = BOTTOMLOCATION;
                // Both panels sit in their designer slots, with TRS on top and OLF below.
                this.Size = FORMSIZELARGE;
            }
            // JUST OLF
            else if (showOlfGrid)
            {
                // The TRS panel is hidden, so the OLF panel moves up into its slot and the form
                // shrinks by one panel height.
                panel_OlfArb.Location = TOPLOCATION;
                this.Size = FORMSIZESMALL;
            }
            else if (showTrsGrid)
            {
                // The OLF panel is hidden here. It is put back in its own slot so that a later
                // call showing both grids finds it there.
                panel_OlfArb.Location = BOTTOMLOCATION;
                this.Size = FORMSIZESMALL;
            }

            // With no cases of either kind, no branch above runs. Size and placement stay as the
            // previous call left them, and both panels are hidden.
            panel_OlfArb.Visible = showOlfGrid;
            // panel_TrsArb keeps its designer position in every case. Only its visibility changes.
            panel_TrsArb.Visible = showTrsGrid;

        }
        /// <summary>
        /// The list is cleared first, so a repeated call replaces the rows instead of adding to
        /// them.
        /// </summary>
        private void InitializeOlfArbCaseList(List<OlfArbitrationCase> olfArbCases)
        {
            // INITIALIZE GRID ID FOR ORDERED DISPLAY ON UI
            var gridId = 1; 

            bindingOlfArbCases.Clear();
            foreach (var o in olfArbCases)
            {
                // This overwrites Id on the caller's objects with a 1-based row number shown in
                // the first column. For example, three cases get 1, 2 and 3. Numbering restarts at
                // 1 in each grid.
                o.Id = gridId++;
                // Each Add makes the bound grid append a row, and the rows appear in the order of
                // the passed list.
                bindingOlfArbCases.Add(o);
            }
        }
        private void InitializeTrsArbCaseList(List<TrsArbitrationCase> trsArbCases)
        {
            // INITIALIZE GRID ID FOR ORDERED DISPLAY ON UI
            var gridId = 1;

            bindingTrsArbCases.Clear();
            foreach (var o in trsArbCases)
            {
                // This uses the same 1-based numbering as the OLF grid. For example, two TRS cases
                // get 1 and 2.
                o.Id = gridId++;
                bindingTrsArbCases.Add(o);
            }
        }
        /// <summary>
        /// Panel visibility, form size and column widths are left as they are.
        /// InitializeArbCaseList and Load set them again.
        /// </summary>
        public void ClearArbitrationCases()
        {
            // Clearing both lists empties both grids through their bindings.
            this.bindingOlfArbCases.Clear();
            this.bindingTrsArbCases.Clear();
            // Only CaseNumber is reset. IsCaseNumberDocket keeps its last value until the caller
            // sets it again.
            this.CaseNumber = string.Empty;
        }
        /// <summary>
        /// The result comes from the Selected flags, not from the highlighted grid row. It is the
        /// first flagged OLF case, otherwise the first flagged TRS case, otherwise null. If flags
        /// were set in both lists, the OLF case wins.
        /// </summary>
        public ArbitrationCase SelectedArbCase()
        {
            // This stays null when no flag is set in either list, for example after a cancel has
            // cleared every flag.
            ArbitrationCase arbCase = null;

            // IF NULL CHECK SELECTED TRS CASE
            OlfArbitrationCase olfArbCase = this.bindingOlfArbCases.FirstOrDefault(o => o.Selected == true);
            if (olfArbCase == null)
            {
                TrsArbitrationCase trsArbCase = this.bindingTrsArbCases.FirstOrDefault(o => o.Selected == true);
                if (trsArbCase != null)
                {
                    arbCase = trsArbCase;
                }
            }
            else
            {
                arbCase = olfArbCase;
            }
            return arbCase;
        }

        // CONTROL EVENTS - GENERIC
        private void Button_Ok_Click(object sender, System.EventArgs e)
        {
            // OK acts on the flagged case. Moving the row cursor without clicking the radio column
            // or pressing Space does not change what OK accepts.
            var currentArb = SelectedArbCase();
            if (currentArb != null)
            {
                // The as cast gives null for a TRS case and sends it to the else branch. Only OLF
                // cases have their due date checked.
                var olfArbCase = currentArb as OlfArbitrationCase;
                if (olfArbCase != null)
                {
                    // An expired case keeps the form open with the pick in place, so the user can
                    // choose another case.
                    if (!olfArbCase.MaterialDueDateExpired)
                    {
                        // This must be set before Close, so that FormClosing sees the form as
                        // accepted and keeps the pick.
                        formAccepted = true;
                        Close();
                    }
                    // MATERIALS DUE DATE PASSED
                    else
                    {
                        // The resource string gets three arguments: the formatted case id, the
                        // claim number, and the materials due date formatted as "dd-MMM-yy".
                        var message = string.Format(Resources.ErrorMsg_MaterialDueDatePassed,
                                                    olfArbCase.CaseIdFormatted, 
                                                    olfArbCase.YourClaimNumber, 
                                                    olfArbCase.GetMaterialsDueDateFormatted("dd-MMM-yy"));
                        var title = GetDialogCaption(Resources.ErrorCaption_MaterialDueDatePassed);
                        WinformUtil.ShowAlertMessageBox(title, message);
                        // Returning here leaves formAccepted false and the form open.
                        return;
                    }
                }
                // TRS CASE
                else
                {
                    formAccepted = true;
                    Close();
                }
                // Both accepting branches reach this point after calling Close, and this return
                // keeps the no-selection alert from also showing.
                return;
            }

            // NO CASE IS SELECTED
            WinformUtil.ShowAlertMessageBox(GetDialogCaption("No Case Selected"), "A case must be selected before continuing.");
        }
        /// <summary>
        /// Cancel closes without setting formAccepted, so on a user close FormClosing clears every
        /// pick. The button is also the form's CancelButton, with a DialogResult of Cancel.
        /// </summary>
        private void Button_Cancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }


        // CONTROL EVENTS - OLF GridView
        private void GridView_OlfArbCases_KeyDown(object sender, System.Windows.Forms.KeyEventArgs ev)
        {

            // SELECT RADIO BUTTON ON SPACE KEY
            if (ev.KeyCode == System.Windows.Forms.Keys.Space)
            {
                // Space picks the row under the cursor, just as a click on the radio column does.
                var rowIndex = GridView_OlfArbCases.CurrentRow.Index;

                // UNCHECK ALL RADIO BUTTONS IN OTHER GRID
                var prevSelectedTrsArbCases = this.bindingTrsArbCases.Where(o => o.Selected == true);
                foreach (var arbCase in prevSelectedTrsArbCases)
                {
                    arbCase.Selected = false;
                }
                // Flags are changed on the objects directly, so the other grid is repainted to
                // show its cleared radio buttons.
                GridView_TrsArbCases.Refresh();

                // This is the earlier pick in this grid. ToggleRadioButton clears it before it
                // sets the new row.
                var arb = this.bindingOlfArbCases.FirstOrDefault(o => o.Selected == true);
                ToggleRadioButton(rowIndex, arb, GridView_OlfArbCases);
            }
            else if (!CheckEnterEscKey(ev))
            {
                // Arrow keys are checked only when Return or Escape has not already been handled.
                CheckLeftRightArrowKey(ev);
            }
        }
        private void GridView_OlfArbCases_Enter(object sender, System.EventArgs e)
        {
            // This puts back the highlight that Leave or Shown removed.
            WinformUtil.RestoreCellSelectionHighlight(this.GridView_OlfArbCases);
        }
        private void GridView_OlfArbCases_Leave(object sender, System.EventArgs e)
        {
            WinformUtil.RemoveCellSelectionHighlight(this.GridView_OlfArbCases);
        }
        /// <summary>
        /// Only clicks on the radio column move the pick. Clicks on other cells only move the row
        /// cursor.
        /// </summary>
        private void GridView_OlfArbCases_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row, so clicks on the header change nothing.
            if (e.ColumnIndex == GridCol_OlfSelected.Index && e.RowIndex > -1)
            {
                // UNCHECK ALL RADIO BUTTONS IN OTHER GRID
                var prevSelectedTrsArbCases = this.bindingTrsArbCases.Where(o => o.Selected == true);
                foreach (var arbCase in prevSelectedTrsArbCases)
                {
                    arbCase.Selected = false;
                }
                // The other grid is repainted so its cleared radio disappears, because the flags
                // changed on the objects rather than through the grid.
                GridView_TrsArbCases.Refresh();

                var arb = this.bindingOlfArbCases.FirstOrDefault(o => o.Selected == true);
                // A click on the row that is already picked selects it again, so a pick can be
                // moved but not turned off by clicking.
                ToggleRadioButton(e.RowIndex, arb, GridView_OlfArbCases);
            }
        }
        /// <summary>
        /// The grid raises this for each cell it displays. Only the due-date column of data rows is
        /// checked.
        /// </summary>
        private void GridView_OlfArbCases_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // SHADE MATERIALS DUE DATE IN RED IF EXPIRED
            if (e.ColumnIndex == GridCol_OlfMaterialsDueDate.Index && e.RowIndex > -1)
            {
                // Row index is used straight as a list index. This holds because the grid shows
                // the binding list in the list's own order.
                var olfArbCase = bindingOlfArbCases[e.RowIndex];
                if (olfArbCase.MaterialDueDateExpired)
                {
                    ChangeCellColor(e, System.Drawing.Color.Red);
                }
            }
        }
        /// <summary>
        /// Three columns are painted by hand: the radio column and the two adverse columns, where
        /// text is trimmed to fit. Every other cell is painted by the grid as usual.
        /// </summary>
        private void GridView_OlfArbCases_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == GridCol_OlfSelected.Index && e.RowIndex > -1)
            {
                RenderRadioButton(e);
            }
            else if (e.ColumnIndex == GridCol_OlfAdverseCompany.Index && e.RowIndex > -1)
            {
                FormatAdvCompanyColumn(GridCol_OlfAdverseCompany, GridView_OlfArbCases, e);
            }
            else if (e.ColumnIndex == GridCol_OlfAdverseClaimNumber.Index && e.RowIndex > -1)
            {
                FormatAdvClaimColumn(GridCol_OlfAdverseClaimNumber, GridView_OlfArbCases, e);
            }
        }
        /// <summary>
        /// The grid raises this after binding changes, so row heights follow the rows currently
        /// bound.
        /// </summary>
        private void GridView_OlfArbCases_DataBindingComplete(object sender, System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
            // ADJUST ROW HEIGHT IF MULTI-LINE IS NEEDED FOR ADVERSE COMPANY COLUMN
            for (var rowIndex = 0; rowIndex < GridView_OlfArbCases.Rows.Count; rowIndex++)
            {
                // Row height grows only for values that span several lines. Three lines give 14 *
                // 3 + 10 = 52 pixels. Single-line rows keep the grid's default height.
                if (!string.IsNullOrEmpty(GridView_OlfArbCases[GridCol_OlfAdverseCompany.Name, rowIndex].Value.ToString()))
                {
                    var cellValue = GridView_OlfArbCases[GridCol_OlfAdverseCompany.Name, rowIndex].Value.ToString();
                    // Lines are counted by splitting on Environment.NewLine. A value with no line
                    // break gives a count of 1, so the row keeps its height.
                    var newLines = cellValue.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None).Length;
                    if (newLines > 1)
                    {
                        // CALCULATE HEIGHT
                        var newHeight = (LINEHEIGHT * newLines) + 10;

                        // For example, a two-line value gives a row height of 14 * 2 + 10 = 38
                        // pixels.
                        GridView_OlfArbCases.Rows[rowIndex].Height = newHeight;
                    }
                }
            }
        }


        // CONTROL EVENTS - TRS GridView
        private void GridView_TrsArbCases_DataBindingComplete(object sender, System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
            // ADJUST ROW HEIGHT IF MULTI-LINE IS NEEDED FOR ADVERSE COMPANY COLUMN
            for (var rowIndex = 0; rowIndex < GridView_TrsArbCases.Rows.Count; rowIndex++)
            {
                // This is the TRS version of the same sizing, keyed on the Adverse Company
                // Information column.
                if (!string.IsNullOrEmpty(GridView_TrsArbCases[GridCol_TrsAdvCompanyInsured.Name, rowIndex].Value.ToString()))
                {
                    var cellValue = GridView_TrsArbCases[GridCol_TrsAdvCompanyInsured.Name, rowIndex].Value.ToString();
                    var newLines = cellValue.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None).Length;
                    if (newLines > 1)
                    {
                        // CALCULATE HEIGHT
                        var newHeight = (LINEHEIGHT * newLines) + 10;

                        GridView_TrsArbCases.Rows[rowIndex].Height = newHeight;
                    }
                }
            }
        }
        /// <summary>
        /// This is the TRS version of the OLF click handler. It clears the OLF flags and moves the
        /// pick within the TRS grid.
        /// </summary>
        private void GridView_TrsArbCases_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == GridCol_TrsSelected.Index && e.RowIndex > -1)
            {
                // UNCHECK ALL RADIO BUTTONS IN OTHER GRID
                var prevSelectedOlfArbCases = this.bindingOlfArbCases.Where(o => o.Selected == true);
                foreach (var arbCase in prevSelectedOlfArbCases)
                {
                    arbCase.Selected = false;
                }
                // The OLF grid is repainted so its cleared radio no longer shows as checked.
                GridView_OlfArbCases.Refresh();

                var arb = this.bindingTrsArbCases.FirstOrDefault(o => o.Selected == true);
                ToggleRadioButton(e.RowIndex, arb, GridView_TrsArbCases);
            }
        }
        private void GridView_TrsArbCases_KeyDown(object sender, System.Windows.Forms.KeyEventArgs ev)
        {
            // SELECT RADIO BUTTON ON SPACE KEY
            if (ev.KeyCode == System.Windows.Forms.Keys.Space)
            {
                // Space on the TRS grid picks the row under the cursor after clearing any OLF
                // pick.
                var rowIndex = GridView_TrsArbCases.CurrentRow.Index;

                // UNCHECK ALL RADIO BUTTONS IN OTHER GRID
                var prevSelectedOlfArbCases = this.bindingOlfArbCases.Where(o => o.Selected == true);
                foreach (var arbCase in prevSelectedOlfArbCases)
                {
                    arbCase.Selected = false;
                }
                GridView_OlfArbCases.Refresh();

                var arb = this.bindingTrsArbCases.FirstOrDefault(o => o.Selected == true);
                ToggleRadioButton(rowIndex, arb, GridView_TrsArbCases);
            }
            else if (!CheckEnterEscKey(ev))
            {
                CheckLeftRightArrowKey(ev);
            }
        }
        private void GridView_TrsArbCases_Enter(object sender, System.EventArgs e)
        {
            WinformUtil.RestoreCellSelectionHighlight(this.GridView_TrsArbCases);
        }
        private void GridView_TrsArbCases_Leave(object sender, System.EventArgs e)
        {
            WinformUtil.RemoveCellSelectionHighlight(this.GridView_TrsArbCases);
        }
        private void GridView_TrsArbCases_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            // Here the TRS Selected column gets a radio glyph, and the two adverse TRS columns get
            // trimmed, hand-drawn text.
            if (e.ColumnIndex == GridCol_TrsSelected.Index && e.RowIndex > -1)
            {
                RenderRadioButton(e);
            }
            else if (e.ColumnIndex == GridCol_TrsAdvCompanyInsured.Index && e.RowIndex > -1)
            {
                FormatAdvCompanyColumn(GridCol_TrsAdvCompanyInsured, GridView_TrsArbCases, e);
            }
            else if (e.ColumnIndex == GridCol_TrsAdvClaimNumber.Index && e.RowIndex > -1)
            {
                FormatAdvClaimColumn(GridCol_TrsAdvClaimNumber, GridView_TrsArbCases, e);
            }
        }


        // CONTROL EVENTS - GENERIC HELPERS
        private void ToggleRadioButton(int rowIndex, ArbitrationCase arbCase, DataGridView grid)
        {
            // Clearing the earlier pick in the same grid first keeps at most one case selected per
            // grid. Clicking the row that is already picked clears it and sets it again, so a pick
            // can be moved but never turned off.
            if (arbCase != null)
            {
                // The flag changes on the object. The grid shows the change only after the Refresh
                // below.
                arbCase.Selected = false;
            }
            // Column 1 is the Selected column in both grids, which follows from the column order
            // in InitializeComponent. Moving that column breaks picking. Setting the bound cell
            // writes true into the case's Selected flag.
            grid[1, rowIndex].Value = true;
            // The whole grid is repainted, so both the old glyph and the new glyph redraw.
            grid.Refresh();
        }
        /// <summary>
        /// Both grids send Return and Escape through here. As a result, pressing a key goes through
        /// the same checks as clicking the button, including the expired-date alert.
        /// </summary>
        private bool CheckEnterEscKey(System.Windows.Forms.KeyEventArgs ev)
        {
            // Return and Escape act as OK and Cancel. Returning true tells the caller the key was
            // consumed, so arrow handling is skipped.
            if (ev.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.button_Ok.PerformClick();
                ev.Handled = true;
                return true;
            }
            else if (ev.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.button_Cancel.PerformClick();
                ev.Handled = true;
                return true;
            }
            return false;
        }
        private void CheckLeftRightArrowKey(KeyEventArgs ev)
        {
            // PREVENT ARROW KEYS FROM MOVING FOCUS LEFT OR RIGHT
            if (ev.KeyCode == Keys.Right || ev.KeyCode == Keys.Left)
            {
                // Marking the key handled stops the grid from moving its current cell sideways.
                ev.Handled = true;
            }
        }

        // CONTROL EVENTS - GENERIC CELL PAINTING AND FORMATTING HELPERS
        private void ChangeCellColor(System.Windows.Forms.DataGridViewCellFormattingEventArgs evArgs, System.Drawing.Color color)
        {
            // SelectionForeColor is set as well, so an expired date stays red while its row is
            // selected under full-row selection. The bold font is built once, from the cell's
            // font, and kept for every later formatting.
            System.Drawing.Font cellFont = evArgs.CellStyle.Font;
            // ForeColor applies to the cell when it is not selected.
            evArgs.CellStyle.ForeColor = color;
            evArgs.CellStyle.Font = boldCellFont ??= new System.Drawing.Font(cellFont, System.Drawing.FontStyle.Bold);
            evArgs.CellStyle.SelectionForeColor = color;
        }
        /// <summary>
        /// Both grids call this for data-row cells in their Selected column.
        /// </summary>
        private void RenderRadioButton(DataGridViewCellPaintingEventArgs e)
        {
            // The check box column is drawn as a radio button. In a 25-wide cell, the 15-pixel
            // glyph starts (25 - 15) / 2 = 5 pixels in and ROWTOPMARGIN below the top, which lines
            // it up with the top-aligned text.
            e.PaintBackground(e.ClipBounds, true);
            System.Drawing.Rectangle r1 = new System.Drawing.Rectangle
            {
                Width = RADIOBUTTONSIZE,
                Height = RADIOBUTTONSIZE,
                X = e.CellBounds.X + (e.CellBounds.Width - RADIOBUTTONSIZE) / 2,
                Y = e.CellBounds.Y + ROWTOPMARGIN
            };
            // A null value draws an empty radio, the same as false.
            if (e.Value != null && (bool)e.Value)
            {
                ControlPaint.DrawRadioButton(e.Graphics, r1, ButtonState.Checked);
            }
            else
            {
                ControlPaint.DrawRadioButton(e.Graphics, r1, ButtonState.Normal);
            }
            // The focus rectangle is painted after the glyph, so it stays visible over it.
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Focus);
            // Handled stops the grid from drawing its own check box over the glyph.
            e.Handled = true;
        }
        private void FormatAdvCompanyColumn(DataGridViewTextBoxColumn advCompanyCol, DataGridView grid, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            const double scaleFactor = 1.0;
            // A factor of 1.0 fits the text to the full cell width. For example, the 188-wide OLF
            // company column fits 188 pixels.
            FormatMultiLineGridCell(grid, advCompanyCol.DefaultCellStyle.Font, scaleFactor, e);
        }
        private void FormatAdvClaimColumn(DataGridViewTextBoxColumn advClaimCol, DataGridView grid, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            // set scale factor to 0.99 to workaround bug in TrimTextToFit() that results in cutting off last character
            const double scaleFactor = 0.99;
            // For the 150-wide TRS column, the text is fitted to (int)(150 * 0.99) = 148 pixels.
            FormatMultiLineGridCell(grid, advClaimCol.DefaultCellStyle.Font, scaleFactor, e);
        }
        /// <summary>
        /// This paints the cell background, border, selection and focus through the grid, then
        /// draws the content text itself after trimming it to the scaled cell width.
        /// </summary>
        private void FormatMultiLineGridCell(DataGridView grid, System.Drawing.Font cellFont, double cellWidthScaleFactor, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            // APPLY DEFAULT CELL FORMATTING
            e.Paint(e.ClipBounds, DataGridViewPaintParts.ContentBackground |
                                  DataGridViewPaintParts.SelectionBackground |
                                  DataGridViewPaintParts.Border |
                                  DataGridViewPaintParts.Background |
                                  DataGridViewPaintParts.Focus |
                                  DataGridViewPaintParts.ErrorIcon);

            // TRIM TEXT TO FIT LIMITED CELL WIDTH
            var text = string.Format("{0}", e.FormattedValue);
            // The scaled width is cast to int, which drops the fraction. The font comes from the
            // column's default cell style, not from the style of the cell being painted.
            var trimmedText = WinformUtil.TrimTextToFit(text, (int)(e.CellBounds.Width * cellWidthScaleFactor), cellFont);
            // The selection colour is used when the cell is selected, so the hand-drawn text
            // follows the cell style like the other cells do.
            using var brush = new System.Drawing.SolidBrush(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor);

            // PAINT NEW TEXT
            e.Graphics.DrawString(trimmedText, cellFont, brush, e.CellBounds.X, e.CellBounds.Y + ROWTOPMARGIN);
            // Marking the paint handled stops the grid from drawing the untrimmed value over the
            // hand-drawn text.
            e.Handled = true;
        }
        /// <summary>
        /// After this clears the flags in both lists, SelectedArbCase returns null.
        /// </summary>
        private void CancelForm()
        {
            // UNCHECK RADIO BUTTONS
            foreach (var arbCase in bindingOlfArbCases.Where(o => o.Selected == true))
            {
                arbCase.Selected = false;
            }
            foreach (var arbCase in bindingTrsArbCases.Where(o => o.Selected == true))
            {
                arbCase.Selected = false;
            }
        }
   
        // CONTROL EVENTS - GENERIC
        private void ArbMatchingCasesForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // MAIN PARENT FORM IS CLOSING BY USER OPTION
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // When the form was accepted, the flags stay set, so SelectedArbCase can still
                // return the pick after the form has closed.
                if (!formAccepted)
                {
                    CancelForm();
                }
            }
        }

        /// <summary>
        /// Only the designer components container is disposed here, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both grids use full-row selection with multi-select turned off. Both hide their row
        /// headers and scroll only vertically. The form's AcceptButton and CancelButton point at OK
        /// and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label_Heading = new System.Windows.Forms.Label();
            this.GridView_OlfArbCases = new System.Windows.Forms.DataGridView();
            this.GridCol_OlfGridId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_OlfSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GridCol_OlfDocketNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_OlfYourRole = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_OlfYourInsured = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_OlfAdverseCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_OlfAdverseClaimNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_OlfProgram = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_OlfLossDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_OlfLossState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_OlfMaterialsDueDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_Info2 = new System.Windows.Forms.Label();
            this.label_Info1 = new System.Windows.Forms.Label();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_ClaimOrDocket = new System.Windows.Forms.Label();
            this.GridView_TrsArbCases = new System.Windows.Forms.DataGridView();
            this.GridCol_TrsGridId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_TrsSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GridCol_TrsYourInsured = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_TrsAdvCompanyInsured = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_TrsAdvClaimNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_TrsLossDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridCol_TrsLossState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_OKCancelButtons = new System.Windows.Forms.Panel();
            this.label_OlfGridHeading = new System.Windows.Forms.Label();
            this.label_TrsGridHeading = new System.Windows.Forms.Label();
            this.panel_OlfArb = new System.Windows.Forms.Panel();
            this.panel_TrsArb = new System.Windows.Forms.Panel();
            this.panel_Footer = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.GridView_OlfArbCases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView_TrsArbCases)).BeginInit();
            this.panel_OKCancelButtons.SuspendLayout();
            this.panel_OlfArb.SuspendLayout();
            this.panel_TrsArb.SuspendLayout();
            this.panel_Footer.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Heading
            // 
            this.label_Heading.AutoSize = true;
            this.label_Heading.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_Heading.Location = new System.Drawing.Point(9, 11);
            this.label_Heading.Name = "label_Heading";
            this.label_Heading.Size = new System.Drawing.Size(223, 19);
            this.label_Heading.TabIndex = 0;
            this.label_Heading.Text = "Matching Cases - Arbitration";
            // 
            // GridView_OlfArbCases
            // 
            this.GridView_OlfArbCases.AllowUserToAddRows = false;
            this.GridView_OlfArbCases.AllowUserToDeleteRows = false;
            this.GridView_OlfArbCases.AllowUserToResizeColumns = false;
            this.GridView_OlfArbCases.AllowUserToResizeRows = false;
            this.GridView_OlfArbCases.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridView_OlfArbCases.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GridView_OlfArbCases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView_OlfArbCases.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridCol_OlfGridId,
            this.GridCol_OlfSelected,
            this.GridCol_OlfDocketNumber,
            this.GridCol_OlfYourRole,
            this.GridCol_OlfYourInsured,
            this.GridCol_OlfAdverseCompany,
            this.GridCol_OlfAdverseClaimNumber,
            this.GridCol_OlfProgram,
            this.GridCol_OlfLossDate,
            this.GridCol_OlfLossState,
            this.GridCol_OlfMaterialsDueDate});
            this.GridView_OlfArbCases.EnableHeadersVisualStyles = false;
            this.GridView_OlfArbCases.Location = new System.Drawing.Point(10, 24);
            this.GridView_OlfArbCases.MultiSelect = false;
            this.GridView_OlfArbCases.Name = "GridView_OlfArbCases";
            this.GridView_OlfArbCases.RowHeadersVisible = false;
            this.GridView_OlfArbCases.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GridView_OlfArbCases.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridView_OlfArbCases.Size = new System.Drawing.Size(928, 140);
            this.GridView_OlfArbCases.StandardTab = true;
            this.GridView_OlfArbCases.TabIndex = 1;
            this.GridView_OlfArbCases.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView_OlfArbCases_CellClick);
            this.GridView_OlfArbCases.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridView_OlfArbCases_CellFormatting);
            this.GridView_OlfArbCases.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.GridView_OlfArbCases_CellPainting);
            this.GridView_OlfArbCases.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.GridView_OlfArbCases_DataBindingComplete);
            this.GridView_OlfArbCases.Enter += new System.EventHandler(this.GridView_OlfArbCases_Enter);
            this.GridView_OlfArbCases.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView_OlfArbCases_KeyDown);
            this.GridView_OlfArbCases.Leave += new System.EventHandler(this.GridView_OlfArbCases_Leave);
            // 
            // GridCol_OlfGridId
            // 
            this.GridCol_OlfGridId.DataPropertyName = "Id";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.GridCol_OlfGridId.DefaultCellStyle = dataGridViewCellStyle2;
            this.GridCol_OlfGridId.Frozen = true;
            this.GridCol_OlfGridId.HeaderText = "";
            this.GridCol_OlfGridId.MinimumWidth = 25;
            this.GridCol_OlfGridId.Name = "GridCol_OlfGridId";
            this.GridCol_OlfGridId.ReadOnly = true;
            this.GridCol_OlfGridId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfGridId.Width = 25;
            // 
            // GridCol_OlfSelected
            // 
            this.GridCol_OlfSelected.DataPropertyName = "Selected";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.NullValue = false;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_OlfSelected.DefaultCellStyle = dataGridViewCellStyle3;
            this.GridCol_OlfSelected.Frozen = true;
            this.GridCol_OlfSelected.HeaderText = "";
            this.GridCol_OlfSelected.MinimumWidth = 25;
            this.GridCol_OlfSelected.Name = "GridCol_OlfSelected";
            this.GridCol_OlfSelected.ReadOnly = true;
            this.GridCol_OlfSelected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfSelected.Width = 25;
            // 
            // GridCol_OlfDocketNumber
            // 
            this.GridCol_OlfDocketNumber.DataPropertyName = "DocketNumberFormatted";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_OlfDocketNumber.DefaultCellStyle = dataGridViewCellStyle4;
            this.GridCol_OlfDocketNumber.Frozen = true;
            this.GridCol_OlfDocketNumber.HeaderText = "Docket Number";
            this.GridCol_OlfDocketNumber.MinimumWidth = 115;
            this.GridCol_OlfDocketNumber.Name = "GridCol_OlfDocketNumber";
            this.GridCol_OlfDocketNumber.ReadOnly = true;
            this.GridCol_OlfDocketNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfDocketNumber.Width = 115;
            // 
            // GridCol_OlfYourRole
            // 
            this.GridCol_OlfYourRole.DataPropertyName = "YourRoleFormatted";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_OlfYourRole.DefaultCellStyle = dataGridViewCellStyle5;
            this.GridCol_OlfYourRole.Frozen = true;
            this.GridCol_OlfYourRole.HeaderText = "Your Role";
            this.GridCol_OlfYourRole.MinimumWidth = 55;
            this.GridCol_OlfYourRole.Name = "GridCol_OlfYourRole";
            this.GridCol_OlfYourRole.ReadOnly = true;
            this.GridCol_OlfYourRole.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfYourRole.Width = 55;
            // 
            // GridCol_OlfYourInsured
            // 
            this.GridCol_OlfYourInsured.DataPropertyName = "YourInsuredFormatted";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfYourInsured.DefaultCellStyle = dataGridViewCellStyle6;
            this.GridCol_OlfYourInsured.Frozen = true;
            this.GridCol_OlfYourInsured.HeaderText = "Your Insured";
            this.GridCol_OlfYourInsured.MinimumWidth = 125;
            this.GridCol_OlfYourInsured.Name = "GridCol_OlfYourInsured";
            this.GridCol_OlfYourInsured.ReadOnly = true;
            this.GridCol_OlfYourInsured.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfYourInsured.Width = 125;
            // 
            // GridCol_OlfAdverseCompany
            // 
            this.GridCol_OlfAdverseCompany.DataPropertyName = "AdverseCompanyFormatted";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfAdverseCompany.DefaultCellStyle = dataGridViewCellStyle7;
            this.GridCol_OlfAdverseCompany.Frozen = true;
            this.GridCol_OlfAdverseCompany.HeaderText = "Adverse Company";
            this.GridCol_OlfAdverseCompany.MinimumWidth = 100;
            this.GridCol_OlfAdverseCompany.Name = "GridCol_OlfAdverseCompany";
            this.GridCol_OlfAdverseCompany.ReadOnly = true;
            this.GridCol_OlfAdverseCompany.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfAdverseCompany.Width = 188;
            // 
            // GridCol_OlfAdverseClaimNumber
            // 
            this.GridCol_OlfAdverseClaimNumber.DataPropertyName = "AdverseClaimNumberFormatted";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfAdverseClaimNumber.DefaultCellStyle = dataGridViewCellStyle8;
            this.GridCol_OlfAdverseClaimNumber.Frozen = true;
            this.GridCol_OlfAdverseClaimNumber.HeaderText = "Adverse Claim Number";
            this.GridCol_OlfAdverseClaimNumber.MinimumWidth = 100;
            this.GridCol_OlfAdverseClaimNumber.Name = "GridCol_OlfAdverseClaimNumber";
            this.GridCol_OlfAdverseClaimNumber.ReadOnly = true;
            this.GridCol_OlfAdverseClaimNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfAdverseClaimNumber.Width = 120;
            // 
            // GridCol_OlfProgram
            // 
            this.GridCol_OlfProgram.DataPropertyName = "ProgramFormatted";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_OlfProgram.DefaultCellStyle = dataGridViewCellStyle9;
            this.GridCol_OlfProgram.Frozen = true;
            this.GridCol_OlfProgram.HeaderText = "Program";
            this.GridCol_OlfProgram.MinimumWidth = 60;
            this.GridCol_OlfProgram.Name = "GridCol_OlfProgram";
            this.GridCol_OlfProgram.ReadOnly = true;
            this.GridCol_OlfProgram.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfProgram.Width = 70;
            // 
            // GridCol_OlfLossDate
            // 
            this.GridCol_OlfLossDate.DataPropertyName = "LossDateFormatted";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_OlfLossDate.DefaultCellStyle = dataGridViewCellStyle10;
            this.GridCol_OlfLossDate.Frozen = true;
            this.GridCol_OlfLossDate.HeaderText = "Loss Date";
            this.GridCol_OlfLossDate.MinimumWidth = 50;
            this.GridCol_OlfLossDate.Name = "GridCol_OlfLossDate";
            this.GridCol_OlfLossDate.ReadOnly = true;
            this.GridCol_OlfLossDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfLossDate.Width = 63;
            // 
            // GridCol_OlfLossState
            // 
            this.GridCol_OlfLossState.DataPropertyName = "LossState";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_OlfLossState.DefaultCellStyle = dataGridViewCellStyle11;
            this.GridCol_OlfLossState.Frozen = true;
            this.GridCol_OlfLossState.HeaderText = "Loss State";
            this.GridCol_OlfLossState.MinimumWidth = 48;
            this.GridCol_OlfLossState.Name = "GridCol_OlfLossState";
            this.GridCol_OlfLossState.ReadOnly = true;
            this.GridCol_OlfLossState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfLossState.Width = 48;
            // 
            // GridCol_OlfMaterialsDueDate
            // 
            this.GridCol_OlfMaterialsDueDate.DataPropertyName = "MaterialsDueDateFormatted";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_OlfMaterialsDueDate.DefaultCellStyle = dataGridViewCellStyle12;
            this.GridCol_OlfMaterialsDueDate.HeaderText = "Materials Due Date";
            this.GridCol_OlfMaterialsDueDate.MinimumWidth = 40;
            this.GridCol_OlfMaterialsDueDate.Name = "GridCol_OlfMaterialsDueDate";
            this.GridCol_OlfMaterialsDueDate.ReadOnly = true;
            this.GridCol_OlfMaterialsDueDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_OlfMaterialsDueDate.Width = 90;
            // 
            // label_Info2
            // 
            this.label_Info2.AutoSize = true;
            this.label_Info2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Info2.Location = new System.Drawing.Point(10, 54);
            this.label_Info2.Name = "label_Info2";
            this.label_Info2.Size = new System.Drawing.Size(380, 16);
            this.label_Info2.TabIndex = 3;
            this.label_Info2.Text = "Select the party or case to which this evidence should be linked.";
            // 
            // label_Info1
            // 
            this.label_Info1.AutoSize = true;
            this.label_Info1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Info1.Location = new System.Drawing.Point(10, 37);
            this.label_Info1.Name = "label_Info1";
            this.label_Info1.Size = new System.Drawing.Size(491, 16);
            this.label_Info1.TabIndex = 1;
            this.label_Info1.Text = "The following arbitration case(s) or part(ies) match the case reference you specified:";
            // 
            // button_Ok
            // 
            this.button_Ok.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Ok.Location = new System.Drawing.Point(3, 4);
            this.button_Ok.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 0;
            this.button_Ok.Text = "OK";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.Button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(84, 4);
            this.button_Cancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // label_ClaimOrDocket
            // 
            this.label_ClaimOrDocket.AutoSize = true;
            this.label_ClaimOrDocket.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClaimOrDocket.Location = new System.Drawing.Point(497, 37);
            this.label_ClaimOrDocket.Margin = new System.Windows.Forms.Padding(0);
            this.label_ClaimOrDocket.Name = "label_ClaimOrDocket";
            this.label_ClaimOrDocket.Size = new System.Drawing.Size(91, 16);
            this.label_ClaimOrDocket.TabIndex = 2;
            this.label_ClaimOrDocket.Text = "[case number]";
            // 
            // GridView_TrsArbCases
            // 
            this.GridView_TrsArbCases.AllowUserToAddRows = false;
            this.GridView_TrsArbCases.AllowUserToDeleteRows = false;
            this.GridView_TrsArbCases.AllowUserToResizeColumns = false;
            this.GridView_TrsArbCases.AllowUserToResizeRows = false;
            this.GridView_TrsArbCases.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridView_TrsArbCases.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.GridView_TrsArbCases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView_TrsArbCases.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridCol_TrsGridId,
            this.GridCol_TrsSelected,
            this.GridCol_TrsYourInsured,
            this.GridCol_TrsAdvCompanyInsured,
            this.GridCol_TrsAdvClaimNumber,
            this.GridCol_TrsLossDate,
            this.GridCol_TrsLossState});
            this.GridView_TrsArbCases.EnableHeadersVisualStyles = false;
            this.GridView_TrsArbCases.Location = new System.Drawing.Point(10, 25);
            this.GridView_TrsArbCases.MultiSelect = false;
            this.GridView_TrsArbCases.Name = "GridView_TrsArbCases";
            this.GridView_TrsArbCases.RowHeadersVisible = false;
            this.GridView_TrsArbCases.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GridView_TrsArbCases.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridView_TrsArbCases.Size = new System.Drawing.Size(928, 142);
            this.GridView_TrsArbCases.StandardTab = true;
            this.GridView_TrsArbCases.TabIndex = 1;
            this.GridView_TrsArbCases.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView_TrsArbCases_CellClick);
            this.GridView_TrsArbCases.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.GridView_TrsArbCases_CellPainting);
            this.GridView_TrsArbCases.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.GridView_TrsArbCases_DataBindingComplete);
            this.GridView_TrsArbCases.Enter += new System.EventHandler(this.GridView_TrsArbCases_Enter);
            this.GridView_TrsArbCases.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView_TrsArbCases_KeyDown);
            this.GridView_TrsArbCases.Leave += new System.EventHandler(this.GridView_TrsArbCases_Leave);
            // 
            // GridCol_TrsGridId
            // 
            this.GridCol_TrsGridId.DataPropertyName = "Id";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            this.GridCol_TrsGridId.DefaultCellStyle = dataGridViewCellStyle14;
            this.GridCol_TrsGridId.Frozen = true;
            this.GridCol_TrsGridId.HeaderText = "";
            this.GridCol_TrsGridId.MinimumWidth = 25;
            this.GridCol_TrsGridId.Name = "GridCol_TrsGridId";
            this.GridCol_TrsGridId.ReadOnly = true;
            this.GridCol_TrsGridId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_TrsGridId.Width = 25;
            // 
            // GridCol_TrsSelected
            // 
            this.GridCol_TrsSelected.DataPropertyName = "Selected";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.NullValue = false;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_TrsSelected.DefaultCellStyle = dataGridViewCellStyle15;
            this.GridCol_TrsSelected.Frozen = true;
            this.GridCol_TrsSelected.HeaderText = "";
            this.GridCol_TrsSelected.MinimumWidth = 25;
            this.GridCol_TrsSelected.Name = "GridCol_TrsSelected";
            this.GridCol_TrsSelected.ReadOnly = true;
            this.GridCol_TrsSelected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_TrsSelected.Width = 25;
            // 
            // GridCol_TrsYourInsured
            // 
            this.GridCol_TrsYourInsured.DataPropertyName = "YourInsuredFormatted";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_TrsYourInsured.DefaultCellStyle = dataGridViewCellStyle16;
            this.GridCol_TrsYourInsured.Frozen = true;
            this.GridCol_TrsYourInsured.HeaderText = "Your Insured";
            this.GridCol_TrsYourInsured.MinimumWidth = 125;
            this.GridCol_TrsYourInsured.Name = "GridCol_TrsYourInsured";
            this.GridCol_TrsYourInsured.ReadOnly = true;
            this.GridCol_TrsYourInsured.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_TrsYourInsured.Width = 185;
            // 
            // GridCol_TrsAdvCompanyInsured
            // 
            this.GridCol_TrsAdvCompanyInsured.DataPropertyName = "AdverseCompanyInsuredFormatted";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_TrsAdvCompanyInsured.DefaultCellStyle = dataGridViewCellStyle17;
            this.GridCol_TrsAdvCompanyInsured.Frozen = true;
            this.GridCol_TrsAdvCompanyInsured.HeaderText = "Adverse Company Information";
            this.GridCol_TrsAdvCompanyInsured.MinimumWidth = 300;
            this.GridCol_TrsAdvCompanyInsured.Name = "GridCol_TrsAdvCompanyInsured";
            this.GridCol_TrsAdvCompanyInsured.ReadOnly = true;
            this.GridCol_TrsAdvCompanyInsured.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_TrsAdvCompanyInsured.Width = 424;
            // 
            // GridCol_TrsAdvClaimNumber
            // 
            this.GridCol_TrsAdvClaimNumber.DataPropertyName = "AdverseClaimNumberFormatted";
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_TrsAdvClaimNumber.DefaultCellStyle = dataGridViewCellStyle18;
            this.GridCol_TrsAdvClaimNumber.Frozen = true;
            this.GridCol_TrsAdvClaimNumber.HeaderText = "Adverse Claim Number";
            this.GridCol_TrsAdvClaimNumber.Name = "GridCol_TrsAdvClaimNumber";
            this.GridCol_TrsAdvClaimNumber.ReadOnly = true;
            this.GridCol_TrsAdvClaimNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_TrsAdvClaimNumber.Width = 150;
            // 
            // GridCol_TrsLossDate
            // 
            this.GridCol_TrsLossDate.DataPropertyName = "LossDateFormatted";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_TrsLossDate.DefaultCellStyle = dataGridViewCellStyle19;
            this.GridCol_TrsLossDate.Frozen = true;
            this.GridCol_TrsLossDate.HeaderText = "Loss Date";
            this.GridCol_TrsLossDate.Name = "GridCol_TrsLossDate";
            this.GridCol_TrsLossDate.ReadOnly = true;
            this.GridCol_TrsLossDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_TrsLossDate.Width = 65;
            // 
            // GridCol_TrsLossState
            // 
            this.GridCol_TrsLossState.DataPropertyName = "LossState";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.Color.Black;
            this.GridCol_TrsLossState.DefaultCellStyle = dataGridViewCellStyle20;
            this.GridCol_TrsLossState.Frozen = true;
            this.GridCol_TrsLossState.HeaderText = "Loss State";
            this.GridCol_TrsLossState.Name = "GridCol_TrsLossState";
            this.GridCol_TrsLossState.ReadOnly = true;
            this.GridCol_TrsLossState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCol_TrsLossState.Width = 50;
            // 
            // panel_OKCancelButtons
            // 
            this.panel_OKCancelButtons.Controls.Add(this.button_Ok);
            this.panel_OKCancelButtons.Controls.Add(this.button_Cancel);
            this.panel_OKCancelButtons.Location = new System.Drawing.Point(784, 2);
            this.panel_OKCancelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.panel_OKCancelButtons.Name = "panel_OKCancelButtons";
            this.panel_OKCancelButtons.Size = new System.Drawing.Size(162, 30);
            this.panel_OKCancelButtons.TabIndex = 0;
            // 
            // label_OlfGridHeading
            // 
            this.label_OlfGridHeading.AutoSize = true;
            this.label_OlfGridHeading.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_OlfGridHeading.Location = new System.Drawing.Point(6, 5);
            this.label_OlfGridHeading.Name = "label_OlfGridHeading";
            this.label_OlfGridHeading.Size = new System.Drawing.Size(146, 16);
            this.label_OlfGridHeading.TabIndex = 0;
            this.label_OlfGridHeading.Text = "OLF Arbitration Cases";
            // 
            // label_TrsGridHeading
            // 
            this.label_TrsGridHeading.AutoSize = true;
            this.label_TrsGridHeading.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_TrsGridHeading.Location = new System.Drawing.Point(7, 5);
            this.label_TrsGridHeading.Name = "label_TrsGridHeading";
            this.label_TrsGridHeading.Size = new System.Drawing.Size(153, 16);
            this.label_TrsGridHeading.TabIndex = 0;
            this.label_TrsGridHeading.Text = "TRS Arbitration Parties";
            // 
            // panel_OlfArb
            // 
            this.panel_OlfArb.Controls.Add(this.GridView_OlfArbCases);
            this.panel_OlfArb.Controls.Add(this.label_OlfGridHeading);
            this.panel_OlfArb.Location = new System.Drawing.Point(3, 254);
            this.panel_OlfArb.Name = "panel_OlfArb";
            this.panel_OlfArb.Size = new System.Drawing.Size(950, 175);
            this.panel_OlfArb.TabIndex = 5;
            // 
            // panel_TrsArb
            // 
            this.panel_TrsArb.Controls.Add(this.GridView_TrsArbCases);
            this.panel_TrsArb.Controls.Add(this.label_TrsGridHeading);
            this.panel_TrsArb.Location = new System.Drawing.Point(3, 75);
            this.panel_TrsArb.Name = "panel_TrsArb";
            this.panel_TrsArb.Size = new System.Drawing.Size(950, 175);
            this.panel_TrsArb.TabIndex = 4;
            // 
            // panel_Footer
            // 
            this.panel_Footer.Controls.Add(this.panel_OKCancelButtons);
            this.panel_Footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Footer.Location = new System.Drawing.Point(0, 430);
            this.panel_Footer.Name = "panel_Footer";
            this.panel_Footer.Size = new System.Drawing.Size(955, 35);
            this.panel_Footer.TabIndex = 6;
            // 
            // ArbMatchingCasesForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(955, 465);
            this.Controls.Add(this.panel_Footer);
            this.Controls.Add(this.panel_TrsArb);
            this.Controls.Add(this.panel_OlfArb);
            this.Controls.Add(this.label_ClaimOrDocket);
            this.Controls.Add(this.label_Info2);
            this.Controls.Add(this.label_Info1);
            this.Controls.Add(this.label_Heading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArbMatchingCasesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Matching Cases - Arbitration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ArbMatchingCasesForm_FormClosing);
            this.Load += new System.EventHandler(this.ArbMatchingCasesForm_Load);
            this.Shown += new System.EventHandler(this.ArbMatchingCasesForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.GridView_OlfArbCases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView_TrsArbCases)).EndInit();
            this.panel_OKCancelButtons.ResumeLayout(false);
            this.panel_OlfArb.ResumeLayout(false);
            this.panel_OlfArb.PerformLayout();
            this.panel_TrsArb.ResumeLayout(false);
            this.panel_TrsArb.PerformLayout();
            this.panel_Footer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
