/*
 * A modal dialog that shows subrogation cases matching a claim number in a grid bound to
 * SubrogationCases, and lets the user tick cases or the link checkbox. Before showing it, the
 * caller fills SubrogationCases, sets Subro_ClaimNumber, the two alert flags and
 * DialogCaptionMethod. Load fills the labels, picks the focus and chooses the warning. OK sets
 * formAccepted only when something is chosen. Every other user close goes through FormClosing,
 * which clears the ticked cases and the link flag. After the dialog closes, the caller reads
 * Cancelled, LinkToNextCase and each case's Selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Events;

namespace FenteRa.SeldaNor.Controls
{
    public class SubroMatchingCasesForm : Form
    {
        /// <summary>
        /// Only the OK handler sets this to true, after its check passes; Load resets it to false,
        /// and both Cancelled and the closing handler read it.
        /// </summary>
        private bool formAccepted;
        /// <summary>
        /// A copy of the checkbox taken when OK is pressed; Load and cancelForm reset it to false.
        /// </summary>
        private bool linkToNextCase;

        public string Subro_ClaimNumber { get; set; }
        /// <summary>
        /// Read only in Load, to choose the warning text.
        /// </summary>
        public bool AlertNoCase { get; set; }
        public bool AlertOneCase { get; set; }

        public bool LinkToNextCase
        {
            get { return linkToNextCase; }
        }

        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(SubroMatchingCasesForm));

        /// <summary>
        /// The grid is bound to the list created in the constructor, so callers add cases to it; a
        /// list assigned to this property afterwards is not shown.
        /// </summary>
        public BindingList<SubroCase> SubrogationCases { get; set; }

        /// <summary>
        /// True unless the dialog was closed through OK.
        /// </summary>
        public bool Cancelled
        {
            get { return !formAccepted; }
        }

        /// <summary>
        /// Must be set before OK can be pressed with nothing chosen, since the alert caption is
        /// built through it.
        /// </summary>
        public DialogCaptionSetterType DialogCaptionMethod { get; set; }

        /// <summary>
        /// Returns whatever DialogCaptionMethod returns for partialTitle; OK uses it only for the
        /// missing-selection alert.
        /// </summary>
        protected string GetDialogCaption(string partialTitle)
        {
            return DialogCaptionMethod(partialTitle);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataGridView GridView_SubroCases;
        private Label label_Heading;
        private Label label_Info1;
        private Label label_Info2;
        private CheckBox checkBox_LinkEvid;
        private Label label_Warning;
        private Button button_Cancel;
        private Button button_Ok;
        private Label label_ClaimNumber;
        /// <summary>
        /// The column fields follow the order given to Columns.AddRange, so CheckBoxItem sits at
        /// index 1, which the keyboard and click handlers use as a fixed index.
        /// </summary>
        private DataGridViewTextBoxColumn Id;
        private DataGridViewCheckBoxColumn CheckBoxItem;
        private DataGridViewTextBoxColumn YourRole;
        private DataGridViewTextBoxColumn AdvCompany;
        private DataGridViewTextBoxColumn AdvClaimNum;
        private DataGridViewTextBoxColumn AdvInsured;
        private DataGridViewTextBoxColumn AdvRep;
        private DataGridViewTextBoxColumn YourInsured;
        private DataGridViewTextBoxColumn YourRep;

        public SubroMatchingCasesForm()
        {
            InitializeComponent();

            //  create empty BindingList object to be used to bind grid to object
            SubrogationCases = new BindingList<SubroCase>();

            // Only the nine designer columns appear, each tied to a SubroCase property through its
            // DataPropertyName; automatic generation would add a column for every public property.
            GridView_SubroCases.AutoGenerateColumns = false;

            // The grid reads the list through a BindingSource, so cases the caller adds to the
            // same BindingList later still appear as rows.
            var bindingSource = new BindingSource();
            bindingSource.DataSource = SubrogationCases;
            GridView_SubroCases.DataSource = bindingSource;
        }

        private void SubroMatchingCasesForm_Load(object sender, EventArgs e)
        {
            log.Trace("SubroMatchingCasesForm_Load");

            // Starts unchecked on every load.
            linkToNextCase = checkBox_LinkEvid.Checked = false;
            // A claim number of A12 shows as "(A12).".
            label_ClaimNumber.Text = "(" + Subro_ClaimNumber + ").";

            // Grid has focus.
            GridView_SubroCases.Select();

            // Reset here so a form shown more than once starts out not accepted.
            formAccepted = false;

            // grid tab stop
            if (SubrogationCases.Count == 0)
            {
                // With no rows, the grid leaves the tab order and focus goes to the link checkbox,
                // the only choice that lets OK close the dialog.
                GridView_SubroCases.TabStop = false;
                checkBox_LinkEvid.Select();
            }
            else
            {
                GridView_SubroCases.TabStop = true;
                GridView_SubroCases.Select();
            }


            // Warns on zero matches when AlertNoCase is set, or on exactly one match for which
            // IsDemander() is true when AlertOneCase is set.
            if (SubrogationCases.Count == 0 && AlertNoCase)
                label_Warning.Text = "Warning  -  No cases were found that match your specified claim number.";
            else if (SubrogationCases.Count == 1 && SubrogationCases[0].IsDemander() && AlertOneCase)
                label_Warning.Text = "Warning  -  An existing case that matches your specified claim number was found.";
            else
                label_Warning.Text = String.Empty;
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // get selection
            // if selected, send on
            // otherwise, return

            SubroCase selected = SubrogationCases.FirstOrDefault(o => o.Selected);
            // The checkbox is read at OK time, so LinkToNextCase reflects the value at the moment
            // of acceptance.
            linkToNextCase = checkBox_LinkEvid.Checked;

            // OK needs at least one ticked case or the link checkbox; otherwise the dialog stays
            // open.
            if (selected == null && !LinkToNextCase)
            {
                WinformUtil.ShowAlertMessageBox(GetDialogCaption("Selection Missing"), "Please make a selection to continue.");
                return;
            }

            // Close() raises FormClosing with CloseReason.UserClosing, so formAccepted must be set
            // first or the closing handler clears the choice just made.
            formAccepted = true;
            Close();
        }

        /// <summary>
        /// Close runs FormClosing with formAccepted still false, which clears any ticked cases and
        /// the link flag.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Return and Escape go through the buttons' click handlers, so OK's selection check and
        /// Cancel's clearing still apply when the grid has focus.
        /// </summary>
        private void GridView_SubroCases_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard event handler.

            if (e.KeyCode == Keys.Return)
            {
                button_Ok.PerformClick();
                e.Handled = true;

                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                button_Cancel.PerformClick();
                e.Handled = true;

                return;
            }

            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
            {
                // Don't allow column movement by keyboard. DataGridView tab stop only.
                e.Handled = true;
                return;
            }

            // If spacebar is pressed (and we are not on Selected column), swap checkbox value. An
            // empty grid has no current cell.
            if (e.KeyCode == Keys.Space && GridView_SubroCases.CurrentCell != null && GridView_SubroCases.CurrentCell.ColumnIndex != 1)
            {
                // CurrentRow is the row of the current cell, which the condition above has already
                // checked is not null.
                int row = GridView_SubroCases.CurrentRow.Index;
                // Column 1 is CheckBoxItem, bound to SubroCase.Selected, because of the column
                // order given to AddRange; moving columns breaks this index.
                GridView_SubroCases[1, row].Value = !((bool) GridView_SubroCases[1, row].Value);
            }
        }

        private void GridView_SubroCases_Enter(object sender, EventArgs e)
        {
            // Row selector event handler.

            WinformUtil.RestoreCellSelectionHighlight(GridView_SubroCases);
        }

        private void GridView_SubroCases_Leave(object sender, EventArgs e)
        {
            // Row selector event handler.

            WinformUtil.RemoveCellSelectionHighlight(GridView_SubroCases);
        }


        /// <summary>
        /// RowIndex -1 is the header row and is ignored. The column is tested by its name but
        /// written by index 1, so both must name the same column.
        /// </summary>
        private void GridView_SubroCases_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // If clicking cell in the Selected checkbox column, flip the checkbox value.
            if (e.ColumnIndex == GridView_SubroCases.Columns["CheckBoxItem"].Index && e.RowIndex > -1)
            {
                GridView_SubroCases[1, e.RowIndex].Value = !((bool)GridView_SubroCases[1, e.RowIndex].Value);
                // Commits the flipped value to the bound SubroCase so the OK handler finds it
                // through Selected.
                GridView_SubroCases.EndEdit();
            }
        }

        private void SubroMatchingCasesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes are handled; for any other CloseReason, the selections stay as they
            // are.
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:
                    // Any close without OK, whether by Cancel, Escape or the title bar, clears the
                    // choices so the caller sees no selected case and no link flag.
                    if (!formAccepted)
                    {
                        cancelForm();
                    }
                    break;
            }
        }

        /// <summary>
        /// Clears every case's Selected flag and the link state, so after a cancelled dialog
        /// Cancelled is true and no case reads as chosen.
        /// </summary>
        private void cancelForm()
        {
            // Takes the selected cases into a list first, then clears Selected on each.
            foreach (SubroCase row in SubrogationCases.Where(o => o.Selected).ToList())
            {
                row.Selected = false;
            }

            // The checkbox and the field are both reset, so LinkToNextCase returns false.
            checkBox_LinkEvid.Checked = linkToNextCase = false;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it is not null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            GridView_SubroCases = new DataGridView();
            label_Heading = new Label();
            label_Info1 = new Label();
            label_Info2 = new Label();
            checkBox_LinkEvid = new CheckBox();
            label_Warning = new Label();
            button_Cancel = new Button();
            button_Ok = new Button();
            label_ClaimNumber = new Label();
            Id = new DataGridViewTextBoxColumn();
            CheckBoxItem = new DataGridViewCheckBoxColumn();
            YourRole = new DataGridViewTextBoxColumn();
            AdvCompany = new DataGridViewTextBoxColumn();
            AdvClaimNum = new DataGridViewTextBoxColumn();
            AdvInsured = new DataGridViewTextBoxColumn();
            AdvRep = new DataGridViewTextBoxColumn();
            YourInsured = new DataGridViewTextBoxColumn();
            YourRep = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)GridView_SubroCases).BeginInit();
            SuspendLayout();
            // 
            // GridView_SubroCases
            // 
            GridView_SubroCases.AllowUserToAddRows = false;
            GridView_SubroCases.AllowUserToDeleteRows = false;
            GridView_SubroCases.AllowUserToResizeColumns = false;
            GridView_SubroCases.AllowUserToResizeRows = false;
            GridView_SubroCases.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.Silver;
            dataGridViewCellStyle1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            GridView_SubroCases.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            GridView_SubroCases.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridView_SubroCases.Columns.AddRange(new DataGridViewColumn[] { Id, CheckBoxItem, YourRole, AdvCompany, AdvClaimNum, AdvInsured, AdvRep, YourInsured, YourRep });
            GridView_SubroCases.EnableHeadersVisualStyles = false;
            GridView_SubroCases.Location = new Point(12, 85);
            GridView_SubroCases.Name = "GridView_SubroCases";
            GridView_SubroCases.RowHeadersVisible = false;
            GridView_SubroCases.ScrollBars = ScrollBars.Vertical;
            GridView_SubroCases.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridView_SubroCases.Size = new Size(878, 131);
            GridView_SubroCases.StandardTab = true;
            GridView_SubroCases.TabIndex = 4;
            GridView_SubroCases.CellClick += GridView_SubroCases_CellClick;
            GridView_SubroCases.Enter += GridView_SubroCases_Enter;
            GridView_SubroCases.KeyDown += GridView_SubroCases_KeyDown;
            GridView_SubroCases.Leave += GridView_SubroCases_Leave;
            // 
            // label_Heading
            // 
            label_Heading.AutoSize = true;
            label_Heading.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label_Heading.Location = new Point(8, 9);
            label_Heading.Name = "label_Heading";
            label_Heading.Size = new Size(239, 19);
            label_Heading.TabIndex = 0;
            label_Heading.Text = "Matching Cases - Subrogation";
            // 
            // label_Info1
            // 
            label_Info1.AutoSize = true;
            label_Info1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label_Info1.Location = new Point(9, 37);
            label_Info1.Name = "label_Info1";
            label_Info1.Size = new Size(336, 15);
            label_Info1.TabIndex = 1;
            label_Info1.Text = "The following case(s) match the claim number you specified";
            // 
            // label_Info2
            // 
            label_Info2.AutoSize = true;
            label_Info2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label_Info2.Location = new Point(9, 54);
            label_Info2.Name = "label_Info2";
            label_Info2.Size = new Size(326, 15);
            label_Info2.TabIndex = 3;
            label_Info2.Text = "Select the case(s) to which this evidence should be linked.";
            // 
            // checkBox_LinkEvid
            // 
            checkBox_LinkEvid.AutoSize = true;
            checkBox_LinkEvid.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            checkBox_LinkEvid.Location = new Point(12, 231);
            checkBox_LinkEvid.Margin = new Padding(3, 2, 3, 2);
            checkBox_LinkEvid.Name = "checkBox_LinkEvid";
            checkBox_LinkEvid.Size = new Size(389, 19);
            checkBox_LinkEvid.TabIndex = 5;
            checkBox_LinkEvid.Text = "Link this evidence to the next case we enter with this claim number";
            checkBox_LinkEvid.UseVisualStyleBackColor = true;
            // 
            // label_Warning
            // 
            label_Warning.AutoSize = true;
            label_Warning.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label_Warning.ForeColor = Color.Red;
            label_Warning.Location = new Point(12, 257);
            label_Warning.Name = "label_Warning";
            label_Warning.Size = new Size(45, 16);
            label_Warning.TabIndex = 6;
            label_Warning.Text = "[alert]";
            // 
            // button_Cancel
            // 
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            button_Cancel.Location = new Point(815, 280);
            button_Cancel.Margin = new Padding(3, 2, 3, 2);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(75, 23);
            button_Cancel.TabIndex = 8;
            button_Cancel.Text = "Cancel";
            button_Cancel.UseVisualStyleBackColor = true;
            button_Cancel.Click += button_Cancel_Click;
            // 
            // button_Ok
            // 
            button_Ok.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            button_Ok.Location = new Point(734, 280);
            button_Ok.Margin = new Padding(3, 2, 3, 2);
            button_Ok.Name = "button_Ok";
            button_Ok.Size = new Size(75, 23);
            button_Ok.TabIndex = 7;
            button_Ok.Text = "OK";
            button_Ok.UseVisualStyleBackColor = true;
            button_Ok.Click += button_Ok_Click;
            // 
            // label_ClaimNumber
            // 
            label_ClaimNumber.AutoSize = true;
            label_ClaimNumber.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label_ClaimNumber.Location = new Point(343, 37);
            label_ClaimNumber.Margin = new Padding(0);
            label_ClaimNumber.Name = "label_ClaimNumber";
            label_ClaimNumber.Size = new Size(43, 15);
            label_ClaimNumber.TabIndex = 2;
            label_ClaimNumber.Text = "[claim]";
            // 
            // Id
            // 
            Id.DataPropertyName = "Id"; 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.BackColor = Color.Silver;
            dataGridViewCellStyle2.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            Id.DefaultCellStyle = dataGridViewCellStyle2;
            Id.Frozen = true;
            Id.HeaderText = "";
            Id.MinimumWidth = 25;
            Id.Name = "Id";
            Id.ReadOnly = true;
            Id.Resizable = DataGridViewTriState.False;
            Id.Width = 25;
            // 
            // CheckBoxItem
            // 
            CheckBoxItem.DataPropertyName = "Selected";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.NullValue = false;
            dataGridViewCellStyle3.SelectionBackColor = Color.White;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            CheckBoxItem.DefaultCellStyle = dataGridViewCellStyle3;
            CheckBoxItem.Frozen = true;
            CheckBoxItem.HeaderText = "";
            CheckBoxItem.MinimumWidth = 25;
            CheckBoxItem.Name = "CheckBoxItem";
            CheckBoxItem.Resizable = DataGridViewTriState.False;
            CheckBoxItem.Width = 25;
            // 
            // YourRole
            // 
            YourRole.DataPropertyName = "YourRoleFormatted";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = Color.White;
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            YourRole.DefaultCellStyle = dataGridViewCellStyle4;
            YourRole.Frozen = true;
            YourRole.HeaderText = "Your Role";
            YourRole.MinimumWidth = 75;
            YourRole.Name = "YourRole";
            YourRole.ReadOnly = true;
            YourRole.Resizable = DataGridViewTriState.False;
            YourRole.Width = 75;
            // 
            // AdvCompany
            // 
            AdvCompany.DataPropertyName = "AdverseCompanyFormatted";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle5.BackColor = Color.White;
            dataGridViewCellStyle5.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = Color.White;
            dataGridViewCellStyle5.SelectionForeColor = Color.Black;
            AdvCompany.DefaultCellStyle = dataGridViewCellStyle5;
            AdvCompany.Frozen = true;
            AdvCompany.HeaderText = "Adverse Company";
            AdvCompany.MinimumWidth = 180;
            AdvCompany.Name = "AdvCompany";
            AdvCompany.ReadOnly = true;
            AdvCompany.Resizable = DataGridViewTriState.False;
            AdvCompany.Width = 190;
            // 
            // AdvClaimNum
            // 
            AdvClaimNum.DataPropertyName = "AdverseClaimNumberFormatted";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle6.BackColor = Color.White;
            dataGridViewCellStyle6.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = Color.White;
            dataGridViewCellStyle6.SelectionForeColor = Color.Black;
            AdvClaimNum.DefaultCellStyle = dataGridViewCellStyle6;
            AdvClaimNum.Frozen = true;
            AdvClaimNum.HeaderText = "Adverse Claim Number";
            AdvClaimNum.MinimumWidth = 140;
            AdvClaimNum.Name = "AdvClaimNum";
            AdvClaimNum.ReadOnly = true;
            AdvClaimNum.Resizable = DataGridViewTriState.False;
            AdvClaimNum.Width = 150;
            // 
            // AdvInsured
            // 
            AdvInsured.DataPropertyName = "AdverseInsuredFormatted";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle7.BackColor = Color.White;
            dataGridViewCellStyle7.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle7.ForeColor = Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = Color.White;
            dataGridViewCellStyle7.SelectionForeColor = Color.Black;
            AdvInsured.DefaultCellStyle = dataGridViewCellStyle7;
            AdvInsured.Frozen = true;
            AdvInsured.HeaderText = "Adverse Insured";
            AdvInsured.MinimumWidth = 100;
            AdvInsured.Name = "AdvInsured";
            AdvInsured.ReadOnly = true;
            AdvInsured.Resizable = DataGridViewTriState.False;
            AdvInsured.Width = 110;
            // 
            // AdvRep
            // 
            AdvRep.DataPropertyName = "AdverseRepFormatted";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle8.BackColor = Color.White;
            dataGridViewCellStyle8.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle8.ForeColor = Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = Color.White;
            dataGridViewCellStyle8.SelectionForeColor = Color.Black;
            AdvRep.DefaultCellStyle = dataGridViewCellStyle8;
            AdvRep.Frozen = true;
            AdvRep.HeaderText = "Adverse Rep";
            AdvRep.MinimumWidth = 90;
            AdvRep.Name = "AdvRep";
            AdvRep.ReadOnly = true;
            AdvRep.Resizable = DataGridViewTriState.False;
            // 
            // YourInsured
            // 
            YourInsured.DataPropertyName = "YourInsuredFormatted";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle9.BackColor = Color.White;
            dataGridViewCellStyle9.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle9.ForeColor = Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = Color.White;
            dataGridViewCellStyle9.SelectionForeColor = Color.Black;
            YourInsured.DefaultCellStyle = dataGridViewCellStyle9;
            YourInsured.Frozen = true;
            YourInsured.HeaderText = "Your Insured";
            YourInsured.MinimumWidth = 90;
            YourInsured.Name = "YourInsured";
            YourInsured.ReadOnly = true;
            YourInsured.Resizable = DataGridViewTriState.False;
            // 
            // YourRep
            // 
            YourRep.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            YourRep.DataPropertyName = "YourRepFormatted";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle10.BackColor = Color.White;
            dataGridViewCellStyle10.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle10.ForeColor = Color.Black;
            dataGridViewCellStyle10.SelectionBackColor = Color.White;
            dataGridViewCellStyle10.SelectionForeColor = Color.Black;
            YourRep.DefaultCellStyle = dataGridViewCellStyle10;
            YourRep.HeaderText = "Your Rep";
            YourRep.MinimumWidth = 90;
            YourRep.Name = "YourRep";
            YourRep.ReadOnly = true;
            YourRep.Resizable = DataGridViewTriState.False;
            // 
            // SubroMatchingCasesForm
            // 
            AcceptButton = button_Ok;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_Cancel;
            ClientSize = new Size(898, 314);
            Controls.Add(label_ClaimNumber);
            Controls.Add(button_Ok);
            Controls.Add(button_Cancel);
            Controls.Add(label_Warning);
            Controls.Add(checkBox_LinkEvid);
            Controls.Add(label_Info2);
            Controls.Add(label_Info1);
            Controls.Add(label_Heading);
            Controls.Add(GridView_SubroCases);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SubroMatchingCasesForm";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.Manual;
            Text = "Matching Cases - Subrogation";
            FormClosing += SubroMatchingCasesForm_FormClosing;
            Load += SubroMatchingCasesForm_Load;
            ((System.ComponentModel.ISupportInitialize)GridView_SubroCases).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
