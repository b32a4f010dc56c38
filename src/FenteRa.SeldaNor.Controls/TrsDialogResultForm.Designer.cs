namespace FenteRa.SeldaNor.Controls
{
    partial class TrsDialogResultForm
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
            this.pictureBox_infoIcon = new System.Windows.Forms.PictureBox();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.button_CreateNew = new System.Windows.Forms.Button();
            this.button_UsePredefined = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_infoIcon)).BeginInit();
            this.panel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Message
            // 
            this.label_Message.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Message.Location = new System.Drawing.Point(73, 18);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(436, 66);
            this.label_Message.TabIndex = 0;
            this.label_Message.Text = "We found one or more evidence items without an attachment for your case.  If you would like...";
            // 
            // pictureBox_infoIcon
            // 
            this.pictureBox_infoIcon.Location = new System.Drawing.Point(26, 23);
            this.pictureBox_infoIcon.Name = "pictureBox_infoIcon";
            this.pictureBox_infoIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_infoIcon.TabIndex = 2;
            this.pictureBox_infoIcon.TabStop = false;
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_Bottom.Controls.Add(this.button_CreateNew);
            this.panel_Bottom.Controls.Add(this.button_UsePredefined);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 96);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(520, 51);
            this.panel_Bottom.TabIndex = 2;
            // 
            // button_CreateNew
            // 
            this.button_CreateNew.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_CreateNew.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_CreateNew.Location = new System.Drawing.Point(392, 16);
            this.button_CreateNew.Name = "button_CreateNew";
            this.button_CreateNew.Size = new System.Drawing.Size(117, 23);
            this.button_CreateNew.TabIndex = 1;
            this.button_CreateNew.Text = "Upload New";
            this.button_CreateNew.UseVisualStyleBackColor = true;
            this.button_CreateNew.Click += new System.EventHandler(this.button_CreateNew_Click);
            // 
            // button_UsePredefined
            // 
            this.button_UsePredefined.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_UsePredefined.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_UsePredefined.Location = new System.Drawing.Point(263, 16);
            this.button_UsePredefined.Name = "button_UsePredefined";
            this.button_UsePredefined.Size = new System.Drawing.Size(122, 23);
            this.button_UsePredefined.TabIndex = 0;
            this.button_UsePredefined.Text = "Attach To Existing";
            this.button_UsePredefined.UseVisualStyleBackColor = true;
            this.button_UsePredefined.Click += new System.EventHandler(this.button_UsePredefined_Click);
            // 
            // TrsDialogResultForm
            // 
            this.AcceptButton = this.button_UsePredefined;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(520, 147);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.pictureBox_infoIcon);
            this.Controls.Add(this.label_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrsDialogResultForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Existing Evidence Item(s) Found";
            this.Load += new System.EventHandler(this.TrsDialogResultForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_infoIcon)).EndInit();
            this.panel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_Message;
        private System.Windows.Forms.PictureBox pictureBox_infoIcon;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Button button_UsePredefined;
        private System.Windows.Forms.Button button_CreateNew;
    }
}
