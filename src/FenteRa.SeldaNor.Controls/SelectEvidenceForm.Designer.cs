namespace FenteRa.SeldaNor.Controls
{
    partial class SelectEvidenceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_SendDoc = new System.Windows.Forms.Button();
            this.label_Heading = new System.Windows.Forms.Label();
            this.label_ClaimNumber = new System.Windows.Forms.Label();
            this.label_ClaimCaption = new System.Windows.Forms.Label();
            this.label_LossDtCaption = new System.Windows.Forms.Label();
            this.label_LossDate = new System.Windows.Forms.Label();
            this.label_LossStCaption = new System.Windows.Forms.Label();
            this.label_LossState = new System.Windows.Forms.Label();
            this.checkedListBox_EvidenceTypes = new System.Windows.Forms.CheckedListBox();
            this.panel_DocTypes = new System.Windows.Forms.Panel();
            this.panel_EvidDescrTxtBox = new System.Windows.Forms.FlowLayoutPanel();
            this.label_DocTypes = new System.Windows.Forms.Label();
            this.panel_SingleCaseInfo = new System.Windows.Forms.Panel();
            this.label_Insured = new System.Windows.Forms.Label();
            this.label_InsuredCaption = new System.Windows.Forms.Label();
            this.panel_DocTypes.SuspendLayout();
            this.panel_SingleCaseInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(532, 361);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 13;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_SendDoc
            // 
            this.button_SendDoc.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_SendDoc.Location = new System.Drawing.Point(413, 361);
            this.button_SendDoc.Name = "button_SendDoc";
            this.button_SendDoc.Size = new System.Drawing.Size(113, 23);
            this.button_SendDoc.TabIndex = 12;
            this.button_SendDoc.Text = "Send Document";
            this.button_SendDoc.UseVisualStyleBackColor = true;
            this.button_SendDoc.Click += new System.EventHandler(this.button_SendDoc_Click);
            // 
            // label_Heading
            // 
            this.label_Heading.AutoSize = true;
            this.label_Heading.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Heading.Location = new System.Drawing.Point(13, 13);
            this.label_Heading.Name = "label_Heading";
            this.label_Heading.Size = new System.Drawing.Size(252, 19);
            this.label_Heading.TabIndex = 0;
            this.label_Heading.Text = "Arbitration Case Evidence Items";
            // 
            // label_ClaimNumber
            // 
            this.label_ClaimNumber.AutoEllipsis = true;
            this.label_ClaimNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClaimNumber.Location = new System.Drawing.Point(108, 40);
            this.label_ClaimNumber.Name = "label_ClaimNumber";
            this.label_ClaimNumber.Size = new System.Drawing.Size(482, 16);
            this.label_ClaimNumber.TabIndex = 3;
            this.label_ClaimNumber.Text = "[claim number]";
            // 
            // label_ClaimCaption
            // 
            this.label_ClaimCaption.AutoSize = true;
            this.label_ClaimCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClaimCaption.Location = new System.Drawing.Point(20, 40);
            this.label_ClaimCaption.Name = "label_ClaimCaption";
            this.label_ClaimCaption.Size = new System.Drawing.Size(94, 16);
            this.label_ClaimCaption.TabIndex = 2;
            this.label_ClaimCaption.Text = "Claim Number:";
            // 
            // label_LossDtCaption
            // 
            this.label_LossDtCaption.AutoSize = true;
            this.label_LossDtCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossDtCaption.Location = new System.Drawing.Point(359, 4);
            this.label_LossDtCaption.Name = "label_LossDtCaption";
            this.label_LossDtCaption.Size = new System.Drawing.Size(71, 16);
            this.label_LossDtCaption.TabIndex = 4;
            this.label_LossDtCaption.Text = "Loss Date:";
            // 
            // label_LossDate
            // 
            this.label_LossDate.AutoSize = true;
            this.label_LossDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossDate.Location = new System.Drawing.Point(424, 4);
            this.label_LossDate.Name = "label_LossDate";
            this.label_LossDate.Size = new System.Drawing.Size(56, 16);
            this.label_LossDate.TabIndex = 5;
            this.label_LossDate.Text = "17Apr16";
            // 
            // label_LossStCaption
            // 
            this.label_LossStCaption.AutoSize = true;
            this.label_LossStCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossStCaption.Location = new System.Drawing.Point(492, 4);
            this.label_LossStCaption.Name = "label_LossStCaption";
            this.label_LossStCaption.Size = new System.Drawing.Size(75, 16);
            this.label_LossStCaption.TabIndex = 6;
            this.label_LossStCaption.Text = "Loss State:";
            // 
            // label_LossState
            // 
            this.label_LossState.AutoSize = true;
            this.label_LossState.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossState.Location = new System.Drawing.Point(561, 4);
            this.label_LossState.Name = "label_LossState";
            this.label_LossState.Size = new System.Drawing.Size(23, 16);
            this.label_LossState.TabIndex = 7;
            this.label_LossState.Text = "FL";
            // 
            // checkedListBox_EvidenceTypes
            // 
            this.checkedListBox_EvidenceTypes.CheckOnClick = true;
            this.checkedListBox_EvidenceTypes.ColumnWidth = 200;
            this.checkedListBox_EvidenceTypes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkedListBox_EvidenceTypes.FormattingEnabled = true;
            this.checkedListBox_EvidenceTypes.Location = new System.Drawing.Point(11, 21);
            this.checkedListBox_EvidenceTypes.MultiColumn = true;
            this.checkedListBox_EvidenceTypes.Name = "checkedListBox_EvidenceTypes";
            this.checkedListBox_EvidenceTypes.Size = new System.Drawing.Size(581, 140);
            this.checkedListBox_EvidenceTypes.TabIndex = 1;
            this.checkedListBox_EvidenceTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox_EvidenceTypes_ItemCheck);
            this.checkedListBox_EvidenceTypes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkedListBox_EvidenceTypes_MouseClick);
            // 
            // panel_DocTypes
            // 
            this.panel_DocTypes.Controls.Add(this.panel_EvidDescrTxtBox);
            this.panel_DocTypes.Controls.Add(this.label_DocTypes);
            this.panel_DocTypes.Controls.Add(this.checkedListBox_EvidenceTypes);
            this.panel_DocTypes.Location = new System.Drawing.Point(12, 93);
            this.panel_DocTypes.Name = "panel_DocTypes";
            this.panel_DocTypes.Size = new System.Drawing.Size(604, 262);
            this.panel_DocTypes.TabIndex = 11;
            // 
            // panel_EvidDescrTxtBox
            // 
            this.panel_EvidDescrTxtBox.AutoScroll = true;
            this.panel_EvidDescrTxtBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_EvidDescrTxtBox.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panel_EvidDescrTxtBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel_EvidDescrTxtBox.Location = new System.Drawing.Point(11, 167);
            this.panel_EvidDescrTxtBox.Name = "panel_EvidDescrTxtBox";
            this.panel_EvidDescrTxtBox.Padding = new System.Windows.Forms.Padding(5);
            this.panel_EvidDescrTxtBox.Size = new System.Drawing.Size(581, 90);
            this.panel_EvidDescrTxtBox.TabIndex = 2;
            this.panel_EvidDescrTxtBox.Visible = false;
            this.panel_EvidDescrTxtBox.WrapContents = false;
            // 
            // label_DocTypes
            // 
            this.label_DocTypes.AutoSize = true;
            this.label_DocTypes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_DocTypes.Location = new System.Drawing.Point(8, 5);
            this.label_DocTypes.Name = "label_DocTypes";
            this.label_DocTypes.Size = new System.Drawing.Size(392, 16);
            this.label_DocTypes.TabIndex = 0;
            this.label_DocTypes.Text = "Select 1 or more evidence types that describe your evidence";
            // 
            // panel_SingleCaseInfo
            // 
            this.panel_SingleCaseInfo.Controls.Add(this.label_LossDate);
            this.panel_SingleCaseInfo.Controls.Add(this.label_Insured);
            this.panel_SingleCaseInfo.Controls.Add(this.label_InsuredCaption);
            this.panel_SingleCaseInfo.Controls.Add(this.label_LossDtCaption);
            this.panel_SingleCaseInfo.Controls.Add(this.label_LossState);
            this.panel_SingleCaseInfo.Controls.Add(this.label_LossStCaption);
            this.panel_SingleCaseInfo.Location = new System.Drawing.Point(7, 59);
            this.panel_SingleCaseInfo.Name = "panel_SingleCaseInfo";
            this.panel_SingleCaseInfo.Size = new System.Drawing.Size(612, 28);
            this.panel_SingleCaseInfo.TabIndex = 8;
            // 
            // label_Insured
            // 
            this.label_Insured.AutoSize = true;
            this.label_Insured.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Insured.Location = new System.Drawing.Point(110, 4);
            this.label_Insured.Name = "label_Insured";
            this.label_Insured.Size = new System.Drawing.Size(126, 16);
            this.label_Insured.TabIndex = 3;
            this.label_Insured.Text = "[Your Insured Name]";
            // 
            // label_InsuredCaption
            // 
            this.label_InsuredCaption.AutoSize = true;
            this.label_InsuredCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_InsuredCaption.Location = new System.Drawing.Point(24, 4);
            this.label_InsuredCaption.Name = "label_InsuredCaption";
            this.label_InsuredCaption.Size = new System.Drawing.Size(92, 16);
            this.label_InsuredCaption.TabIndex = 2;
            this.label_InsuredCaption.Text = "Insured Name:";
            // 
            // SelectEvidenceForm
            // 
            this.AcceptButton = this.button_SendDoc;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(628, 389);
            this.Controls.Add(this.panel_SingleCaseInfo);
            this.Controls.Add(this.label_ClaimNumber);
            this.Controls.Add(this.label_ClaimCaption);
            this.Controls.Add(this.label_Heading);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_SendDoc);
            this.Controls.Add(this.panel_DocTypes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectEvidenceForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Arbitration Case Evidence Items";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectEvidenceForm_FormClosing);
            this.Load += new System.EventHandler(this.SelectEvidenceForm_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SelectEvidenceForm_MouseClick);
            this.panel_DocTypes.ResumeLayout(false);
            this.panel_DocTypes.PerformLayout();
            this.panel_SingleCaseInfo.ResumeLayout(false);
            this.panel_SingleCaseInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_SendDoc;
        private System.Windows.Forms.Label label_Heading;
        private System.Windows.Forms.Label label_ClaimNumber;
        private System.Windows.Forms.Label label_ClaimCaption;
        private System.Windows.Forms.Label label_LossDtCaption;
        private System.Windows.Forms.Label label_LossDate;
        private System.Windows.Forms.Label label_LossStCaption;
        private System.Windows.Forms.Label label_LossState;
        private System.Windows.Forms.CheckedListBox checkedListBox_EvidenceTypes;
        private System.Windows.Forms.Panel panel_DocTypes;
        private System.Windows.Forms.Label label_DocTypes;
        private System.Windows.Forms.FlowLayoutPanel panel_EvidDescrTxtBox;
        private System.Windows.Forms.Panel panel_SingleCaseInfo;
        private System.Windows.Forms.Label label_InsuredCaption;
        private System.Windows.Forms.Label label_Insured;
    }
}
