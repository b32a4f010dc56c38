namespace FenteRa.SeldaNor.Controls
{
    partial class TrsEvidenceFileForm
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
            this.label_Heading = new System.Windows.Forms.Label();
            this.label_SubHeading1 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_SendDoc = new System.Windows.Forms.Button();
            this.label_ClaimNumber = new System.Windows.Forms.Label();
            this.label_ClaimCaption = new System.Windows.Forms.Label();
            this.panel_CaseInfo = new System.Windows.Forms.Panel();
            this.label_LossState = new System.Windows.Forms.Label();
            this.label_LossDate = new System.Windows.Forms.Label();
            this.label_Insured = new System.Windows.Forms.Label();
            this.label_InsuredCaption = new System.Windows.Forms.Label();
            this.label_LossDtCaption = new System.Windows.Forms.Label();
            this.label_LossStCaption = new System.Windows.Forms.Label();
            this.evidenceFileControl_Trs = new FenteRa.SeldaNor.Controls.EvidenceFileControl();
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
            this.label_Heading.TabIndex = 0;
            this.label_Heading.Text = "Arbitration Case Evidence Items";
            // 
            // label_SubHeading1
            // 
            this.label_SubHeading1.AutoSize = true;
            this.label_SubHeading1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SubHeading1.Location = new System.Drawing.Point(17, 36);
            this.label_SubHeading1.Name = "label_SubHeading1";
            this.label_SubHeading1.Size = new System.Drawing.Size(705, 16);
            this.label_SubHeading1.TabIndex = 1;
            this.label_SubHeading1.Text = "The following evidence file(s) need to be assigned to one or more evidence types" +
    ".  Start by selecting a file on the left first.";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(673, 407);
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
            this.button_SendDoc.Location = new System.Drawing.Point(515, 407);
            this.button_SendDoc.Name = "button_SendDoc";
            this.button_SendDoc.Size = new System.Drawing.Size(135, 23);
            this.button_SendDoc.TabIndex = 7;
            this.button_SendDoc.Text = "Send Document(s)";
            this.button_SendDoc.UseVisualStyleBackColor = true;
            this.button_SendDoc.Click += new System.EventHandler(this.button_SendDoc_Click);
            // 
            // label_ClaimNumber
            // 
            this.label_ClaimNumber.AutoEllipsis = true;
            this.label_ClaimNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClaimNumber.Location = new System.Drawing.Point(111, 60);
            this.label_ClaimNumber.Name = "label_ClaimNumber";
            this.label_ClaimNumber.Size = new System.Drawing.Size(560, 16);
            this.label_ClaimNumber.TabIndex = 4;
            this.label_ClaimNumber.Text = "[claim number]";
            // 
            // label_ClaimCaption
            // 
            this.label_ClaimCaption.AutoSize = true;
            this.label_ClaimCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClaimCaption.Location = new System.Drawing.Point(23, 60);
            this.label_ClaimCaption.Name = "label_ClaimCaption";
            this.label_ClaimCaption.Size = new System.Drawing.Size(94, 16);
            this.label_ClaimCaption.TabIndex = 3;
            this.label_ClaimCaption.Text = "Claim Number:";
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
            this.panel_CaseInfo.Size = new System.Drawing.Size(678, 28);
            this.panel_CaseInfo.TabIndex = 5;
            // 
            // label_LossState
            // 
            this.label_LossState.AutoSize = true;
            this.label_LossState.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossState.Location = new System.Drawing.Point(612, 4);
            this.label_LossState.Name = "label_LossState";
            this.label_LossState.Size = new System.Drawing.Size(23, 16);
            this.label_LossState.TabIndex = 5;
            this.label_LossState.Text = "FL";
            // 
            // label_LossDate
            // 
            this.label_LossDate.AutoSize = true;
            this.label_LossDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossDate.Location = new System.Drawing.Point(476, 4);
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
            this.label_LossDtCaption.Location = new System.Drawing.Point(411, 4);
            this.label_LossDtCaption.Name = "label_LossDtCaption";
            this.label_LossDtCaption.Size = new System.Drawing.Size(71, 16);
            this.label_LossDtCaption.TabIndex = 2;
            this.label_LossDtCaption.Text = "Loss Date:";
            // 
            // label_LossStCaption
            // 
            this.label_LossStCaption.AutoSize = true;
            this.label_LossStCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LossStCaption.Location = new System.Drawing.Point(543, 4);
            this.label_LossStCaption.Name = "label_LossStCaption";
            this.label_LossStCaption.Size = new System.Drawing.Size(75, 16);
            this.label_LossStCaption.TabIndex = 4;
            this.label_LossStCaption.Text = "Loss State:";
            // 
            // evidenceFileControl_Trs
            // 
            this.evidenceFileControl_Trs.BackColor = System.Drawing.Color.Transparent;
            this.evidenceFileControl_Trs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.evidenceFileControl_Trs.DocTypesHeading = "Evidence Types";
            this.evidenceFileControl_Trs.EnableViewableByOthersCheckbox = false;
            this.evidenceFileControl_Trs.FormTitlePrefix = null;
            this.evidenceFileControl_Trs.Location = new System.Drawing.Point(15, 125);
            this.evidenceFileControl_Trs.Name = "evidenceFileControl_Trs";
            this.evidenceFileControl_Trs.Size = new System.Drawing.Size(730, 275);
            this.evidenceFileControl_Trs.TabIndex = 6;
            this.evidenceFileControl_Trs.TabStop = false;
            this.evidenceFileControl_Trs.EvidenceFileDeleted += new FenteRa.SeldaNor.Controls.Events.EvidenceFileDeletedEventHandler(this.evidenceFileControl_Trs_EvidenceFileDeleted);
            // 
            // TrsEvidenceFileForm
            // 
            this.AcceptButton = this.button_SendDoc;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(771, 438);
            this.Controls.Add(this.panel_CaseInfo);
            this.Controls.Add(this.label_ClaimNumber);
            this.Controls.Add(this.label_ClaimCaption);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_SendDoc);
            this.Controls.Add(this.label_SubHeading1);
            this.Controls.Add(this.label_Heading);
            this.Controls.Add(this.evidenceFileControl_Trs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrsEvidenceFileForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Arbitration Case Evidence Items";
            this.Load += new System.EventHandler(this.TrsEvidenceFileForm_Load);
            this.Shown += new System.EventHandler(this.TrsEvidenceFileForm_Shown);
            this.panel_CaseInfo.ResumeLayout(false);
            this.panel_CaseInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private EvidenceFileControl evidenceFileControl_Trs;
        private System.Windows.Forms.Label label_Heading;
        private System.Windows.Forms.Label label_SubHeading1;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_SendDoc;
        private System.Windows.Forms.Label label_ClaimNumber;
        private System.Windows.Forms.Label label_ClaimCaption;
        private System.Windows.Forms.Panel panel_CaseInfo;
        private System.Windows.Forms.Label label_LossState;
        private System.Windows.Forms.Label label_LossDate;
        private System.Windows.Forms.Label label_Insured;
        private System.Windows.Forms.Label label_InsuredCaption;
        private System.Windows.Forms.Label label_LossDtCaption;
        private System.Windows.Forms.Label label_LossStCaption;
    }
}
