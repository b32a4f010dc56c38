namespace FenteRa.SeldaNor.Controls
{
    partial class TrsPredefEvidenceFileForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrsPredefEvidenceFileForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label_Heading = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_SendDoc = new System.Windows.Forms.Button();
            this.imageList_Icons = new System.Windows.Forms.ImageList(this.components);
            this.dataGridView_EvidenceFiles = new System.Windows.Forms.DataGridView();
            this.dgvcol_Status = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgvcol_Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcol_Delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgvcol_EvidenceTypes = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridView_EvidencePopup = new System.Windows.Forms.DataGridView();
            this.gvcol_EvidenceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvcol_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_SubHeading = new System.Windows.Forms.Label();
            this.panel_CaseInfo = new System.Windows.Forms.Panel();
            this.label_LossState = new System.Windows.Forms.Label();
            this.label_LossDate = new System.Windows.Forms.Label();
            this.label_Insured = new System.Windows.Forms.Label();
            this.label_InsuredCaption = new System.Windows.Forms.Label();
            this.label_LossDtCaption = new System.Windows.Forms.Label();
            this.label_LossStCaption = new System.Windows.Forms.Label();
            this.label_ClaimNumber = new System.Windows.Forms.Label();
            this.label_ClaimCaption = new System.Windows.Forms.Label();
            this.label_NoDataMsg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_EvidenceFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_EvidencePopup)).BeginInit();
            this.panel_CaseInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Heading
            // 
            this.label_Heading.AutoSize = true;
            this.label_Heading.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_Heading.Location = new System.Drawing.Point(13, 13);
            this.label_Heading.Name = "label_Heading";
            this.label_Heading.Size = new System.Drawing.Size(252, 19);
            this.label_Heading.TabIndex = 1;
            this.label_Heading.Text = "Arbitration Case Evidence Items";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(482, 362);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_SendDoc
            // 
            this.button_SendDoc.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_SendDoc.Location = new System.Drawing.Point(341, 362);
            this.button_SendDoc.Name = "button_SendDoc";
            this.button_SendDoc.Size = new System.Drawing.Size(135, 23);
            this.button_SendDoc.TabIndex = 7;
            this.button_SendDoc.Text = "Send Document(s)";
            this.button_SendDoc.UseVisualStyleBackColor = true;
            this.button_SendDoc.Click += new System.EventHandler(this.button_SendDoc_Click);
            // 
            // imageList_Icons
            // 
            this.imageList_Icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Icons.ImageStream")));
            this.imageList_Icons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_Icons.Images.SetKeyName(0, "GreenCheck_16x16.png");
            this.imageList_Icons.Images.SetKeyName(1, "RedExcl_16x16.png");
            this.imageList_Icons.Images.SetKeyName(2, "RedX_16x16.png");
            this.imageList_Icons.Images.SetKeyName(3, "Blank_16x16.png");
            // 
            // dataGridView_EvidenceFiles
            // 
            this.dataGridView_EvidenceFiles.AllowUserToAddRows = false;
            this.dataGridView_EvidenceFiles.AllowUserToDeleteRows = false;
            this.dataGridView_EvidenceFiles.AllowUserToResizeRows = false;
            this.dataGridView_EvidenceFiles.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_EvidenceFiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_EvidenceFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_EvidenceFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcol_Status,
            this.dgvcol_Filename,
            this.dgvcol_Delete,
            this.dgvcol_EvidenceTypes});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_EvidenceFiles.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_EvidenceFiles.Location = new System.Drawing.Point(26, 123);
            this.dataGridView_EvidenceFiles.MultiSelect = false;
            this.dataGridView_EvidenceFiles.Name = "dataGridView_EvidenceFiles";
            this.dataGridView_EvidenceFiles.RowHeadersVisible = false;
            this.dataGridView_EvidenceFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_EvidenceFiles.Size = new System.Drawing.Size(531, 223);
            this.dataGridView_EvidenceFiles.StandardTab = true;
            this.dataGridView_EvidenceFiles.TabIndex = 6;
            this.dataGridView_EvidenceFiles.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_EvidenceFiles_CellContentClick);
            this.dataGridView_EvidenceFiles.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_EvidenceFiles_CellFormatting);
            this.dataGridView_EvidenceFiles.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_EvidenceFiles_CellPainting);
            this.dataGridView_EvidenceFiles.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dataGridView_EvidenceFiles_CellToolTipTextNeeded);
            this.dataGridView_EvidenceFiles.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_EvidenceFiles_DataBindingComplete);
            this.dataGridView_EvidenceFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView_EvidenceFiles_MouseClick);
            // 
            // dgvcol_Status
            // 
            this.dgvcol_Status.HeaderText = "";
            this.dgvcol_Status.MinimumWidth = 25;
            this.dgvcol_Status.Name = "dgvcol_Status";
            this.dgvcol_Status.ReadOnly = true;
            this.dgvcol_Status.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvcol_Status.Width = 30;
            // 
            // dgvcol_Filename
            // 
            this.dgvcol_Filename.DataPropertyName = "FileName";
            this.dgvcol_Filename.HeaderText = "Filename";
            this.dgvcol_Filename.MinimumWidth = DEFAULTWIDTH;
            this.dgvcol_Filename.Name = "dgvcol_Filename";
            this.dgvcol_Filename.ReadOnly = true;
            this.dgvcol_Filename.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvcol_Filename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvcol_Filename.Width = 192;
            // 
            // dgvcol_Delete
            // 
            this.dgvcol_Delete.HeaderText = "";
            this.dgvcol_Delete.MinimumWidth = 25;
            this.dgvcol_Delete.Name = "dgvcol_Delete";
            this.dgvcol_Delete.ReadOnly = true;
            this.dgvcol_Delete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvcol_Delete.Width = 30;
            // 
            // dgvcol_EvidenceTypes
            // 
            this.dgvcol_EvidenceTypes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcol_EvidenceTypes.DataPropertyName = "EvidenceDescrFormatted";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dgvcol_EvidenceTypes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvcol_EvidenceTypes.HeaderText = "Evidence Type(s)";
            this.dgvcol_EvidenceTypes.MinimumWidth = 250;
            this.dgvcol_EvidenceTypes.Name = "dgvcol_EvidenceTypes";
            this.dgvcol_EvidenceTypes.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridView_EvidencePopup
            // 
            this.dataGridView_EvidencePopup.AllowUserToAddRows = false;
            this.dataGridView_EvidencePopup.AllowUserToDeleteRows = false;
            this.dataGridView_EvidencePopup.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_EvidencePopup.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView_EvidencePopup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_EvidencePopup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gvcol_EvidenceType,
            this.gvcol_Description});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_EvidencePopup.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView_EvidencePopup.Location = new System.Drawing.Point(250, 18);
            this.dataGridView_EvidencePopup.MultiSelect = false;
            this.dataGridView_EvidencePopup.Name = "dataGridView_EvidencePopup";
            this.dataGridView_EvidencePopup.ReadOnly = true;
            this.dataGridView_EvidencePopup.RowHeadersVisible = false;
            this.dataGridView_EvidencePopup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_EvidencePopup.Size = new System.Drawing.Size(328, 114);
            this.dataGridView_EvidencePopup.StandardTab = true;
            this.dataGridView_EvidencePopup.TabIndex = 0;
            this.dataGridView_EvidencePopup.TabStop = false;
            this.dataGridView_EvidencePopup.Visible = false;
            this.dataGridView_EvidencePopup.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_EvidencePopup_CellClick);
            this.dataGridView_EvidencePopup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_EvidencePopup_KeyDown);
            this.dataGridView_EvidencePopup.Leave += new System.EventHandler(this.dataGridView_EvidencePopup_Leave);
            // 
            // gvcol_EvidenceType
            // 
            this.gvcol_EvidenceType.DataPropertyName = "EnumeratedDocTypes";
            this.gvcol_EvidenceType.HeaderText = "Evidence Type(s)";
            this.gvcol_EvidenceType.MinimumWidth = 120;
            this.gvcol_EvidenceType.Name = "gvcol_EvidenceType";
            this.gvcol_EvidenceType.ReadOnly = true;
            this.gvcol_EvidenceType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gvcol_EvidenceType.Width = DEFAULTWIDTH;
            // 
            // gvcol_Description
            // 
            this.gvcol_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gvcol_Description.DataPropertyName = "UserDescription";
            this.gvcol_Description.HeaderText = "Description";
            this.gvcol_Description.MinimumWidth = 120;
            this.gvcol_Description.Name = "gvcol_Description";
            this.gvcol_Description.ReadOnly = true;
            this.gvcol_Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label_SubHeading
            // 
            this.label_SubHeading.AutoSize = true;
            this.label_SubHeading.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SubHeading.Location = new System.Drawing.Point(17, 36);
            this.label_SubHeading.Name = "label_SubHeading";
            this.label_SubHeading.Size = new System.Drawing.Size(220, 16);
            this.label_SubHeading.TabIndex = 2;
            this.label_SubHeading.Text = "Select an evidence type for each file.";
            // 
            // panel_CaseInfo
            // 
            this.panel_CaseInfo.Controls.Add(this.label_LossState);
            this.panel_CaseInfo.Controls.Add(this.label_LossDate);
            this.panel_CaseInfo.Controls.Add(this.label_Insured);
            this.panel_CaseInfo.Controls.Add(this.label_InsuredCaption);
            this.panel_CaseInfo.Controls.Add(this.label_LossDtCaption);
            this.panel_CaseInfo.Controls.Add(this.label_LossStCaption);
            this.panel_CaseInfo.Location = new System.Drawing.Point(20, 81);
            this.panel_CaseInfo.Name = "panel_CaseInfo";
            this.panel_CaseInfo.Size = new System.Drawing.Size(550, 28);
            this.panel_CaseInfo.TabIndex = 5;
            // 
            // label_LossState
            // 
            this.label_LossState.AutoSize = true;
            this.label_LossState.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossState.Location = new System.Drawing.Point(513, 4);
            this.label_LossState.Name = "label_LossState";
            this.label_LossState.Size = new System.Drawing.Size(23, 16);
            this.label_LossState.TabIndex = 5;
            this.label_LossState.Text = "FL";
            // 
            // label_LossDate
            // 
            this.label_LossDate.AutoSize = true;
            this.label_LossDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossDate.Location = new System.Drawing.Point(378, 4);
            this.label_LossDate.Name = "label_LossDate";
            this.label_LossDate.Size = new System.Drawing.Size(57, 16);
            this.label_LossDate.TabIndex = 3;
            this.label_LossDate.Text = "17Nov16";
            // 
            // label_Insured
            // 
            this.label_Insured.AutoSize = true;
            this.label_Insured.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Insured.Location = new System.Drawing.Point(88, 4);
            this.label_Insured.Name = "label_Insured";
            this.label_Insured.Size = new System.Drawing.Size(126, 16);
            this.label_Insured.TabIndex = 1;
            this.label_Insured.Text = "[Your Insured Name]";
            // 
            // label_InsuredCaption
            // 
            this.label_InsuredCaption.AutoSize = true;
            this.label_InsuredCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_InsuredCaption.Location = new System.Drawing.Point(3, 4);
            this.label_InsuredCaption.Name = "label_InsuredCaption";
            this.label_InsuredCaption.Size = new System.Drawing.Size(92, 16);
            this.label_InsuredCaption.TabIndex = 0;
            this.label_InsuredCaption.Text = "Insured Name:";
            // 
            // label_LossDtCaption
            // 
            this.label_LossDtCaption.AutoSize = true;
            this.label_LossDtCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossDtCaption.Location = new System.Drawing.Point(313, 4);
            this.label_LossDtCaption.Name = "label_LossDtCaption";
            this.label_LossDtCaption.Size = new System.Drawing.Size(71, 16);
            this.label_LossDtCaption.TabIndex = 2;
            this.label_LossDtCaption.Text = "Loss Date:";
            // 
            // label_LossStCaption
            // 
            this.label_LossStCaption.AutoSize = true;
            this.label_LossStCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossStCaption.Location = new System.Drawing.Point(444, 4);
            this.label_LossStCaption.Name = "label_LossStCaption";
            this.label_LossStCaption.Size = new System.Drawing.Size(75, 16);
            this.label_LossStCaption.TabIndex = 4;
            this.label_LossStCaption.Text = "Loss State:";
            // 
            // label_ClaimNumber
            // 
            this.label_ClaimNumber.AutoEllipsis = true;
            this.label_ClaimNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClaimNumber.Location = new System.Drawing.Point(111, 62);
            this.label_ClaimNumber.Name = "label_ClaimNumber";
            this.label_ClaimNumber.Size = new System.Drawing.Size(450, 16);
            this.label_ClaimNumber.TabIndex = 4;
            this.label_ClaimNumber.Text = "[claim number]";
            // 
            // label_ClaimCaption
            // 
            this.label_ClaimCaption.AutoSize = true;
            this.label_ClaimCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClaimCaption.Location = new System.Drawing.Point(23, 62);
            this.label_ClaimCaption.Name = "label_ClaimCaption";
            this.label_ClaimCaption.Size = new System.Drawing.Size(94, 16);
            this.label_ClaimCaption.TabIndex = 3;
            this.label_ClaimCaption.Text = "Claim Number:";
            // 
            // label_NoDataMsg
            // 
            this.label_NoDataMsg.BackColor = System.Drawing.Color.Bisque;
            this.label_NoDataMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_NoDataMsg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_NoDataMsg.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label_NoDataMsg.Location = new System.Drawing.Point(213, 203);
            this.label_NoDataMsg.Name = "label_NoDataMsg";
            this.label_NoDataMsg.Size = new System.Drawing.Size(154, 63);
            this.label_NoDataMsg.TabIndex = 9;
            this.label_NoDataMsg.Text = "No evidence for this case. Click the Cancel button.";
            this.label_NoDataMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_NoDataMsg.Visible = false;
            // 
            // TrsPredefEvidenceFileForm
            // 
            this.AcceptButton = this.button_SendDoc;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(596, 391);
            this.Controls.Add(this.label_NoDataMsg);
            this.Controls.Add(this.panel_CaseInfo);
            this.Controls.Add(this.label_ClaimNumber);
            this.Controls.Add(this.label_ClaimCaption);
            this.Controls.Add(this.label_SubHeading);
            this.Controls.Add(this.dataGridView_EvidenceFiles);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_SendDoc);
            this.Controls.Add(this.label_Heading);
            this.Controls.Add(this.dataGridView_EvidencePopup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrsPredefEvidenceFileForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Arbitration Case Evidence Items";
            this.Load += new System.EventHandler(this.TrsPredefEvidenceFileForm_Load);
            this.Shown += new System.EventHandler(this.TrsPredefEvidenceFileForm_Shown);
            this.Click += new System.EventHandler(this.TrsPredefEvidenceFileForm_Click);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_EvidenceFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_EvidencePopup)).EndInit();
            this.panel_CaseInfo.ResumeLayout(false);
            this.panel_CaseInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_Heading;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_SendDoc;
        private System.Windows.Forms.ImageList imageList_Icons;
        private System.Windows.Forms.DataGridView dataGridView_EvidenceFiles;
        private System.Windows.Forms.DataGridView dataGridView_EvidencePopup;
        private System.Windows.Forms.Label label_SubHeading;
        private System.Windows.Forms.Panel panel_CaseInfo;
        private System.Windows.Forms.Label label_Insured;
        private System.Windows.Forms.Label label_InsuredCaption;
        private System.Windows.Forms.Label label_LossDtCaption;
        private System.Windows.Forms.Label label_LossState;
        private System.Windows.Forms.Label label_LossDate;
        private System.Windows.Forms.Label label_LossStCaption;
        private System.Windows.Forms.Label label_ClaimNumber;
        private System.Windows.Forms.Label label_ClaimCaption;
        private System.Windows.Forms.DataGridViewTextBoxColumn gvcol_EvidenceType;
        private System.Windows.Forms.DataGridViewTextBoxColumn gvcol_Description;
        private System.Windows.Forms.Label label_NoDataMsg;
        private System.Windows.Forms.DataGridViewImageColumn dgvcol_Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcol_Filename;
        private System.Windows.Forms.DataGridViewImageColumn dgvcol_Delete;
        private System.Windows.Forms.DataGridViewButtonColumn dgvcol_EvidenceTypes;
    }
}
