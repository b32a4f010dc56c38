namespace FenteRa.SeldaNor.Controls
{
    partial class EvidenceFileControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label_Files = new System.Windows.Forms.Label();
            this.listBox_Files = new System.Windows.Forms.ListBox();
            this.label_FileStatus = new System.Windows.Forms.Label();
            this.button_DeleteFile = new System.Windows.Forms.Button();
            this.label_DocTypes = new System.Windows.Forms.Label();
            this.checkedListBox_DocTypes = new System.Windows.Forms.CheckedListBox();
            this.panel_EvidDescr = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBox_ViewableByOthers = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label_Files
            // 
            this.label_Files.AutoSize = true;
            this.label_Files.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.label_Files.Location = new System.Drawing.Point(8, 8);
            this.label_Files.Name = "label_Files";
            this.label_Files.Text = "Evidence File(s)";
            // 
            // listBox_Files
            // 
            this.listBox_Files.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox_Files.Font = new System.Drawing.Font("Arial", 9F);
            this.listBox_Files.IntegralHeight = false;
            this.listBox_Files.ItemHeight = 18;
            this.listBox_Files.Location = new System.Drawing.Point(8, 28);
            this.listBox_Files.Name = "listBox_Files";
            this.listBox_Files.Size = new System.Drawing.Size(255, 188);
            this.listBox_Files.TabIndex = 0;
            this.listBox_Files.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_Files_DrawItem);
            this.listBox_Files.SelectedIndexChanged += new System.EventHandler(this.listBox_Files_SelectedIndexChanged);
            this.listBox_Files.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox_Files_KeyDown);
            // 
            // label_FileStatus
            // 
            this.label_FileStatus.AutoEllipsis = true;
            this.label_FileStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.label_FileStatus.Location = new System.Drawing.Point(8, 220);
            this.label_FileStatus.Name = "label_FileStatus";
            this.label_FileStatus.Size = new System.Drawing.Size(255, 16);
            // 
            // button_DeleteFile
            // 
            this.button_DeleteFile.Location = new System.Drawing.Point(8, 241);
            this.button_DeleteFile.Name = "button_DeleteFile";
            this.button_DeleteFile.Size = new System.Drawing.Size(100, 23);
            this.button_DeleteFile.TabIndex = 1;
            this.button_DeleteFile.Text = "Remove File";
            this.button_DeleteFile.UseVisualStyleBackColor = true;
            this.button_DeleteFile.Click += new System.EventHandler(this.button_DeleteFile_Click);
            // 
            // label_DocTypes
            // 
            this.label_DocTypes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.label_DocTypes.Location = new System.Drawing.Point(275, 8);
            this.label_DocTypes.Name = "label_DocTypes";
            this.label_DocTypes.Size = new System.Drawing.Size(440, 18);
            this.label_DocTypes.Text = "Evidence Types";
            // 
            // checkedListBox_DocTypes
            // 
            this.checkedListBox_DocTypes.CheckOnClick = true;
            this.checkedListBox_DocTypes.Font = new System.Drawing.Font("Arial", 9F);
            this.checkedListBox_DocTypes.IntegralHeight = false;
            this.checkedListBox_DocTypes.Location = new System.Drawing.Point(275, 28);
            this.checkedListBox_DocTypes.Name = "checkedListBox_DocTypes";
            this.checkedListBox_DocTypes.Size = new System.Drawing.Size(440, 130);
            this.checkedListBox_DocTypes.TabIndex = 2;
            this.checkedListBox_DocTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox_DocTypes_ItemCheck);
            // 
            // panel_EvidDescr
            // 
            this.panel_EvidDescr.AutoScroll = true;
            this.panel_EvidDescr.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panel_EvidDescr.Location = new System.Drawing.Point(275, 162);
            this.panel_EvidDescr.Name = "panel_EvidDescr";
            this.panel_EvidDescr.Size = new System.Drawing.Size(440, 80);
            this.panel_EvidDescr.TabIndex = 3;
            this.panel_EvidDescr.WrapContents = false;
            // 
            // checkBox_ViewableByOthers
            // 
            this.checkBox_ViewableByOthers.AutoSize = true;
            this.checkBox_ViewableByOthers.Location = new System.Drawing.Point(275, 245);
            this.checkBox_ViewableByOthers.Name = "checkBox_ViewableByOthers";
            this.checkBox_ViewableByOthers.TabIndex = 4;
            this.checkBox_ViewableByOthers.Text = "Viewable by others";
            this.checkBox_ViewableByOthers.UseVisualStyleBackColor = true;
            this.checkBox_ViewableByOthers.CheckedChanged += new System.EventHandler(this.checkBox_ViewableByOthers_CheckedChanged);
            // 
            // EvidenceFileControl
            // 
            this.Controls.Add(this.label_Files);
            this.Controls.Add(this.listBox_Files);
            this.Controls.Add(this.label_FileStatus);
            this.Controls.Add(this.button_DeleteFile);
            this.Controls.Add(this.label_DocTypes);
            this.Controls.Add(this.checkedListBox_DocTypes);
            this.Controls.Add(this.panel_EvidDescr);
            this.Controls.Add(this.checkBox_ViewableByOthers);
            this.Name = "EvidenceFileControl";
            this.Size = new System.Drawing.Size(730, 275);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_Files;
        private System.Windows.Forms.ListBox listBox_Files;
        private System.Windows.Forms.Label label_FileStatus;
        private System.Windows.Forms.Button button_DeleteFile;
        private System.Windows.Forms.Label label_DocTypes;
        private System.Windows.Forms.CheckedListBox checkedListBox_DocTypes;
        private System.Windows.Forms.FlowLayoutPanel panel_EvidDescr;
        private System.Windows.Forms.CheckBox checkBox_ViewableByOthers;
    }
}
