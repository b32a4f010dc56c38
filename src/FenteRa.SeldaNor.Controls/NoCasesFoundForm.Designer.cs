namespace FenteRa.SeldaNor.Controls
{
    partial class NoCasesFoundForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label_Message = new System.Windows.Forms.Label();
            this.linkLabel_CreateCase = new System.Windows.Forms.LinkLabel();
            this.pictureBox_WarningIcon = new System.Windows.Forms.PictureBox();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.button_Ok = new System.Windows.Forms.Button();
            this.label_LinkMsg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_WarningIcon)).BeginInit();
            this.panel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Message
            // 
            this.label_Message.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Message.Location = new System.Drawing.Point(73, 18);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(436, 50);
            this.label_Message.TabIndex = 0;
            this.label_Message.Text = "There are no cases for the case reference number you specified (TEST-101-999).  Please check with administrator.";
            // 
            // linkLabel_CreateCase
            // 
            this.linkLabel_CreateCase.AutoSize = true;
            this.linkLabel_CreateCase.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_CreateCase.Location = new System.Drawing.Point(73, 73);
            this.linkLabel_CreateCase.Name = "linkLabel_CreateCase";
            this.linkLabel_CreateCase.Size = new System.Drawing.Size(148, 17);
            this.linkLabel_CreateCase.TabIndex = 1;
            this.linkLabel_CreateCase.TabStop = true;
            this.linkLabel_CreateCase.Text = "Navigate to our website";
            this.linkLabel_CreateCase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_CreateCase_LinkClicked);
            // 
            // pictureBox_WarningIcon
            // 
            this.pictureBox_WarningIcon.Location = new System.Drawing.Point(26, 23);
            this.pictureBox_WarningIcon.Name = "pictureBox_WarningIcon";
            this.pictureBox_WarningIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_WarningIcon.TabIndex = 2;
            this.pictureBox_WarningIcon.TabStop = false;
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_Bottom.Controls.Add(this.button_Ok);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 98);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(520, 51);
            this.panel_Bottom.TabIndex = 2;
            // 
            // button_Ok
            // 
            this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Ok.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Ok.Location = new System.Drawing.Point(434, 16);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 0;
            this.button_Ok.Text = "OK";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // label_LinkMsg
            // 
            this.label_LinkMsg.AutoSize = true;
            this.label_LinkMsg.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LinkMsg.Location = new System.Drawing.Point(220, 75);
            this.label_LinkMsg.Name = "label_LinkMsg";
            this.label_LinkMsg.Size = new System.Drawing.Size(183, 15);
            this.label_LinkMsg.TabIndex = 3;
            this.label_LinkMsg.Text = "and create a new arbitration case.";
            // 
            // NoCasesFoundForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button_Ok;
            this.ClientSize = new System.Drawing.Size(520, 149);
            this.Controls.Add(this.label_LinkMsg);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.pictureBox_WarningIcon);
            this.Controls.Add(this.linkLabel_CreateCase);
            this.Controls.Add(this.label_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoCasesFoundForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Arbitration Case Not Found";
            this.Load += new System.EventHandler(this.NoCasesFoundForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_WarningIcon)).EndInit();
            this.panel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Message;
        private System.Windows.Forms.LinkLabel linkLabel_CreateCase;
        private System.Windows.Forms.PictureBox pictureBox_WarningIcon;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Label label_LinkMsg;
    }
}
