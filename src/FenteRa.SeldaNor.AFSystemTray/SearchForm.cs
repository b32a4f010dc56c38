/*
 * Runs a small filter dialog where the user picks one of three filter kinds: claim number, case id
 * or status. Each kind is held as a SearchItem in a drop-down, and choosing one shows the one
 * input panel that belongs to it. Search reads the input that matches the selected key and raises
 * FilterActive with that value. Clear Filter resets the inputs and then raises FilterCancel. A
 * user close only hides the form, so the same instance and its selections can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.AFSystemTray
{
    /// <summary>
    /// Carries the text or status value the user chose to filter by.
    /// </summary>
    public class FilterActiveEventArgs : EventArgs
    {
        public FilterActiveEventArgs()
        {
            SearchValue = string.Empty;
        }
        /// <summary>
        /// The value is stored as given; the search handler passes raw text box text, which may be
        /// empty.
        /// </summary>
        public FilterActiveEventArgs(string val)
        {
            SearchValue = val;
        }
        
        public string SearchValue { get; set; }
    }

    /// <summary>
    /// A drop-down entry pairing a caption with one of the STATUS, CASEID or CLAIM keys.
    /// </summary>
    public class SearchItem
    {
        public SearchItem()
        {
            Text = string.Empty;
            Value = string.Empty;
        }

        /// <summary>
        /// The value is expected to be one of SearchForm's three keys, because the form's handlers
        /// branch on it.
        /// </summary>
        public SearchItem(string txt, string val)
        {
            Text = txt;
            Value = val;
        }

        public string Text { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Returns the key rather than the caption, so log lines show the key.
        /// </summary>
        public override string ToString()
        {
            return Value;
        }
    }

    public class SearchForm : Form
    {
        /// <summary>
        /// The logger is static, so it is shared by every SearchForm instance.
        /// </summary>
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(SearchForm));

        /// <summary>
        /// Dispose disposes this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The handlers compare these keys with string equality against SearchItem.Value, and
        /// subscribers see them through the sender's Value.
        /// </summary>
        public readonly string STATUS = "STATUS";
        public readonly string CASEID = "CASEID";
        public readonly string CLAIM = "CLAIM";

        // filter active event definition
        public delegate void FilterActiveEventHandler(object sender, FilterActiveEventArgs e);

        /// <summary>
        /// Initialised to empty delegates, so raising the events needs no null check when nobody
        /// has subscribed.
        /// </summary>
        public event FilterActiveEventHandler FilterActive = delegate { };
        /// <summary>
        /// The sender passed to this event is the Clear Filter button, not a SearchItem.
        /// </summary>
        public event EventHandler FilterCancel = delegate { };
        
        public SearchForm()
        {
            // This must run first, because it creates the combo boxes that the lines below fill.
            InitializeComponent();

            // populate search type drop down with criteria allowed
            comboBox_SearchType.Items.Add(new SearchItem("Claim Number", CLAIM));
            // Claim Number is added first, so index 0 from initComboBoxes matches the claim panel
            // that starts visible.
            comboBox_SearchType.Items.Add(new SearchItem("Case Id", CASEID));
            // Status is added last, at index 2, which is the only entry that selects the status
            // panel.
            comboBox_SearchType.Items.Add(new SearchItem("Status", STATUS));
            

            // populate status drop down with allowed values
            comboBox_Status.Items.AddRange(new object[] { 
                DocumentStatus.Error.ToString(),
            	DocumentStatus.Retrying.ToString(),
            	DocumentStatus.Transmitted.ToString(),
                DocumentStatus.Transmitting.ToString()
            });

            // These members only affect display; SelectedItem still returns the SearchItem that
            // the click handlers cast.
            comboBox_SearchType.ValueMember = "Value";
            // Without DisplayMember, the list would fall back to ToString and show the keys
            // instead of the captions.
            comboBox_SearchType.DisplayMember = "Text";

            // This runs after the status items are added, since setting
            // comboBox_Status.SelectedIndex to 0 on an empty list would throw.
            initComboBoxes();
        }

        private void SearchForm_Load(object sender, EventArgs e)
        {
            // Gives the Search button initial focus when the form first loads.
            button_Search.Select();
        }

        /// <summary>
        /// Resets to the claim filter with empty text boxes; the panel shown must match index 0 of
        /// comboBox_SearchType.
        /// </summary>
        private void initComboBoxes()
        {
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the panel
            // visibility is set by hand below.
            comboBox_SearchType.SelectedIndex = 0;
            comboBox_Status.SelectedIndex = 0;
            textBox_ClaimNumber.Text = string.Empty;
            textBox_CaseId.Text = string.Empty;
            panel_StatusSearch.Visible = panel_CaseRefSearch.Visible = false;
            panel_ClaimSearch.Visible = true;
        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            // SelectedIndex is always set by initComboBoxes, so selected is a SearchItem here.
            SearchItem selected = comboBox_SearchType.SelectedItem as SearchItem;
            
            string val = string.Empty;

            // Any key other than STATUS or CASEID falls through to the claim number search.
            if (selected.Value == this.STATUS)
            {
                log.Trace("search by status " + comboBox_Status.SelectedItem);
                // Index 0 is set in initComboBoxes, so SelectedItem is not null here; the value is
                // an enum name such as "Error".
                val = comboBox_Status.SelectedItem.ToString();
            }
            else if (selected.Value == this.CASEID)
            {
                log.Trace("search by case id " + textBox_CaseId.Text);
                // The text is passed untrimmed, and an empty box still raises FilterActive with an
                // empty value.
                val = textBox_CaseId.Text;
            }
            else
            {
                log.Trace("search by claim " + textBox_ClaimNumber.Text);
                val = textBox_ClaimNumber.Text;
            }
            // The sender is the selected SearchItem, so subscribers can read its Value to know
            // which field val applies to.
            FilterActive(comboBox_SearchType.SelectedItem, 
                                                    new FilterActiveEventArgs(val));
        }

        private void button_ClearFilter_Click(object sender, EventArgs e)
        {
            initComboBoxes();
            // The form is reset before FilterCancel fires, so a subscriber sees it already in its
            // default state.
            FilterCancel(button_ClearFilter, EventArgs.Empty);
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // This button is also the form's CancelButton, so Escape lands here; the close then
            // goes through SearchForm_FormClosing.
            Close();
        }

        /// <summary>
        /// All three panels share the same location, so exactly one is made visible after hiding
        /// the rest.
        /// </summary>
        private void comboBox_SearchType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            log.Debug("search type changed = " + comboBox_SearchType.SelectedItem);

            SearchItem selected = comboBox_SearchType.SelectedItem as SearchItem;
            // Hiding all three panels first means the branches below only need to turn one panel
            // on.
            panel_StatusSearch.Visible = panel_ClaimSearch.Visible = panel_CaseRefSearch.Visible = false;
            if (selected.Value == this.STATUS)
            {
                panel_StatusSearch.Visible = true;
                return;
            }
            else if (selected.Value == this.CASEID)
            {
                panel_CaseRefSearch.Visible = true;
                return;
            }
            else
            {
                panel_ClaimSearch.Visible = true;
                return;
            }
        }

        private void SearchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Trace("SearchForm_FormClosing... CloseReason = " + e.CloseReason);

            // A user close only hides the form so its selections survive; other close reasons let
            // it close and dispose.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                // Cancelling keeps the form alive, so later calls to Show reuse it with its text
                // and selections intact.
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            log.Trace("Dispose..." + disposing);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs last, after the components container has been released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three search panels share location (12, 40) and size 306 by 40, so visibility alone
        /// decides which one the user sees. AcceptButton maps Enter to Search, and CancelButton
        /// maps Escape to Close.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_SearchTypeCaption = new System.Windows.Forms.Label();
            this.comboBox_SearchType = new System.Windows.Forms.ComboBox();
            this.button_Search = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.panel_ClaimSearch = new System.Windows.Forms.Panel();
            this.textBox_ClaimNumber = new System.Windows.Forms.TextBox();
            this.label_ClaimNumber = new System.Windows.Forms.Label();
            this.panel_CaseRefSearch = new System.Windows.Forms.Panel();
            this.textBox_CaseId = new System.Windows.Forms.TextBox();
            this.label_CaseId = new System.Windows.Forms.Label();
            this.panel_StatusSearch = new System.Windows.Forms.Panel();
            this.comboBox_Status = new System.Windows.Forms.ComboBox();
            this.label_Status = new System.Windows.Forms.Label();
            this.button_ClearFilter = new System.Windows.Forms.Button();
            this.panel_ClaimSearch.SuspendLayout();
            this.panel_CaseRefSearch.SuspendLayout();
            this.panel_StatusSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_SearchTypeCaption
            // 
            this.label_SearchTypeCaption.AutoSize = true;
            this.label_SearchTypeCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SearchTypeCaption.Location = new System.Drawing.Point(24, 10);
            this.label_SearchTypeCaption.Name = "label_SearchTypeCaption";
            this.label_SearchTypeCaption.Size = new System.Drawing.Size(59, 16);
            this.label_SearchTypeCaption.TabIndex = 0;
            this.label_SearchTypeCaption.Text = "Filter by:";
            // 
            // comboBox_SearchType
            // 
            this.comboBox_SearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SearchType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_SearchType.FormattingEnabled = true;
            this.comboBox_SearchType.Location = new System.Drawing.Point(100, 7);
            this.comboBox_SearchType.Name = "comboBox_SearchType";
            this.comboBox_SearchType.Size = new System.Drawing.Size(170, 24);
            this.comboBox_SearchType.TabIndex = 1;
            this.comboBox_SearchType.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SearchType_SelectionChangeCommitted);
            // 
            // button_Search
            // 
            this.button_Search.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Search.Location = new System.Drawing.Point(24, 84);
            this.button_Search.Name = "button_Search";
            this.button_Search.Size = new System.Drawing.Size(75, 23);
            this.button_Search.TabIndex = 3;
            this.button_Search.Text = "Search";
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(231, 84);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "Close";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // panel_ClaimSearch
            // 
            this.panel_ClaimSearch.Controls.Add(this.textBox_ClaimNumber);
            this.panel_ClaimSearch.Controls.Add(this.label_ClaimNumber);
            this.panel_ClaimSearch.Location = new System.Drawing.Point(12, 40);
            this.panel_ClaimSearch.Name = "panel_ClaimSearch";
            this.panel_ClaimSearch.Size = new System.Drawing.Size(306, 40);
            this.panel_ClaimSearch.TabIndex = 4;
            // 
            // textBox_ClaimNumber
            // 
            this.textBox_ClaimNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_ClaimNumber.Location = new System.Drawing.Point(108, 9);
            this.textBox_ClaimNumber.Name = "textBox_ClaimNumber";
            this.textBox_ClaimNumber.Size = new System.Drawing.Size(192, 22);
            this.textBox_ClaimNumber.TabIndex = 0;
            // 
            // label_ClaimNumber
            // 
            this.label_ClaimNumber.AutoSize = true;
            this.label_ClaimNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClaimNumber.Location = new System.Drawing.Point(12, 12);
            this.label_ClaimNumber.Name = "label_ClaimNumber";
            this.label_ClaimNumber.Size = new System.Drawing.Size(94, 16);
            this.label_ClaimNumber.TabIndex = 1;
            this.label_ClaimNumber.Text = "Claim Number:";
            // 
            // panel_CaseRefSearch
            // 
            this.panel_CaseRefSearch.Controls.Add(this.textBox_CaseId);
            this.panel_CaseRefSearch.Controls.Add(this.label_CaseId);
            this.panel_CaseRefSearch.Location = new System.Drawing.Point(12, 40);
            this.panel_CaseRefSearch.Name = "panel_CaseRefSearch";
            this.panel_CaseRefSearch.Size = new System.Drawing.Size(306, 40);
            this.panel_CaseRefSearch.TabIndex = 5;
            // 
            // textBox_CaseId
            // 
            this.textBox_CaseId.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_CaseId.Location = new System.Drawing.Point(76, 9);
            this.textBox_CaseId.Name = "textBox_CaseId";
            this.textBox_CaseId.Size = new System.Drawing.Size(176, 22);
            this.textBox_CaseId.TabIndex = 0;
            // 
            // label_CaseId
            // 
            this.label_CaseId.AutoSize = true;
            this.label_CaseId.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_CaseId.Location = new System.Drawing.Point(12, 12);
            this.label_CaseId.Name = "label_CaseId";
            this.label_CaseId.Size = new System.Drawing.Size(58, 16);
            this.label_CaseId.TabIndex = 2;
            this.label_CaseId.Text = "Case ID:";
            // 
            // panel_StatusSearch
            // 
            this.panel_StatusSearch.Controls.Add(this.comboBox_Status);
            this.panel_StatusSearch.Controls.Add(this.label_Status);
            this.panel_StatusSearch.Location = new System.Drawing.Point(12, 40);
            this.panel_StatusSearch.Name = "panel_StatusSearch";
            this.panel_StatusSearch.Size = new System.Drawing.Size(306, 40);
            this.panel_StatusSearch.TabIndex = 2;
            // 
            // comboBox_Status
            // 
            this.comboBox_Status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Status.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_Status.FormattingEnabled = true;
            this.comboBox_Status.Location = new System.Drawing.Point(68, 5);
            this.comboBox_Status.Name = "comboBox_Status";
            this.comboBox_Status.Size = new System.Drawing.Size(170, 24);
            this.comboBox_Status.TabIndex = 1;
            // 
            // label_Status
            // 
            this.label_Status.AutoSize = true;
            this.label_Status.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Status.Location = new System.Drawing.Point(12, 12);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(50, 16);
            this.label_Status.TabIndex = 0;
            this.label_Status.Text = "Status:";
            // 
            // button_ClearFilter
            // 
            this.button_ClearFilter.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ClearFilter.Location = new System.Drawing.Point(122, 84);
            this.button_ClearFilter.Name = "button_ClearFilter";
            this.button_ClearFilter.Size = new System.Drawing.Size(86, 23);
            this.button_ClearFilter.TabIndex = 4;
            this.button_ClearFilter.Text = "Clear Filter";
            this.button_ClearFilter.UseVisualStyleBackColor = true;
            this.button_ClearFilter.Click += new System.EventHandler(this.button_ClearFilter_Click);
            // 
            // SearchForm
            // 
            this.AcceptButton = this.button_Search;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(330, 110);
            this.Controls.Add(this.button_ClearFilter);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Search);
            this.Controls.Add(this.comboBox_SearchType);
            this.Controls.Add(this.label_SearchTypeCaption);
            this.Controls.Add(this.panel_StatusSearch);
            this.Controls.Add(this.panel_CaseRefSearch);
            this.Controls.Add(this.panel_ClaimSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Filter Data";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchForm_FormClosing);
            this.Load += new System.EventHandler(this.SearchForm_Load);
            this.panel_ClaimSearch.ResumeLayout(false);
            this.panel_ClaimSearch.PerformLayout();
            this.panel_CaseRefSearch.ResumeLayout(false);
            this.panel_CaseRefSearch.PerformLayout();
            this.panel_StatusSearch.ResumeLayout(false);
            this.panel_StatusSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label_SearchTypeCaption;
        /// <summary>
        /// This list holds SearchItem objects, which the handlers cast back with as.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_SearchType;
        private System.Windows.Forms.Button button_Search;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Panel panel_ClaimSearch;
        private System.Windows.Forms.Panel panel_CaseRefSearch;
        private System.Windows.Forms.Panel panel_StatusSearch;
        private System.Windows.Forms.TextBox textBox_ClaimNumber;
        private System.Windows.Forms.Label label_ClaimNumber;
        private System.Windows.Forms.TextBox textBox_CaseId;
        private System.Windows.Forms.Label label_CaseId;
        private System.Windows.Forms.Label label_Status;
        /// <summary>
        /// This list holds DocumentStatus names as plain strings, not enum values.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_Status;
        private System.Windows.Forms.Button button_ClearFilter;
    }
}
