namespace FenteRa.SeldaNor.Controls
{
    partial class SubroNetworkTimeoutForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubroNetworkTimeoutForm));
            this.label_Warning = new System.Windows.Forms.Label();
            this.label_Msg1 = new System.Windows.Forms.Label();
            this.label_Msg2 = new System.Windows.Forms.Label();
            this.label_RuleMsg = new System.Windows.Forms.Label();
            this.label_Rule1 = new System.Windows.Forms.Label();
            this.label_Rule2 = new System.Windows.Forms.Label();
            this.label_Rule3 = new System.Windows.Forms.Label();
            this.label_Rule4 = new System.Windows.Forms.Label();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_Bullet1 = new System.Windows.Forms.Label();
            this.label_Bullet2 = new System.Windows.Forms.Label();
            this.label_Bullet3 = new System.Windows.Forms.Label();
            this.label_Bullet4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.label_Warning.AutoSize = true;
            this.label_Warning.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Warning.ForeColor = System.Drawing.Color.Red;
            this.label_Warning.Location = new System.Drawing.Point(13, 22);
            this.label_Warning.Name = "label_Warning";
            this.label_Warning.Size = new System.Drawing.Size(552, 15);
            this.label_Warning.TabIndex = 0;
            this.label_Warning.Text = "Warning - Unable to obtain matching cases from the server due to a networking err" +
    "or or timeout.";
            this.label_Msg1.AutoSize = true;
            this.label_Msg1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Msg1.Location = new System.Drawing.Point(16, 53);
            this.label_Msg1.Name = "label_Msg1";
            this.label_Msg1.Size = new System.Drawing.Size(491, 16);
            this.label_Msg1.TabIndex = 1;
            this.label_Msg1.Text = "Select OK to continue submitting the evidence (based on the rules specified belo" +
    "w).";
            this.label_Msg2.AutoSize = true;
            this.label_Msg2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Msg2.Location = new System.Drawing.Point(16, 70);
            this.label_Msg2.Name = "label_Msg2";
            this.label_Msg2.Size = new System.Drawing.Size(425, 16);
            this.label_Msg2.TabIndex = 2;
            this.label_Msg2.Text = "Select Cancel to halt the submission of this evidence and try again later.";
            this.label_RuleMsg.AutoSize = true;
            this.label_RuleMsg.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RuleMsg.Location = new System.Drawing.Point(16, 107);
            this.label_RuleMsg.MaximumSize = new System.Drawing.Size(625, 0);
            this.label_RuleMsg.Name = "label_RuleMsg";
            this.label_RuleMsg.Size = new System.Drawing.Size(623, 32);
            this.label_RuleMsg.TabIndex = 3;
            this.label_RuleMsg.Text = "If you decide to continue (select OK), we will apply the following rules when thi" +
    "s piece of evidence reaches the server:";
            this.label_Rule1.AutoSize = true;
            this.label_Rule1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Rule1.Location = new System.Drawing.Point(35, 153);
            this.label_Rule1.MaximumSize = new System.Drawing.Size(600, 0);
            this.label_Rule1.Name = "label_Rule1";
            this.label_Rule1.Size = new System.Drawing.Size(587, 32);
            this.label_Rule1.TabIndex = 4;
            this.label_Rule1.Text = "If ZERO demands exist for this claim number where your company is the demander --" +
    "- this evidence will be attached to the next demand your company adds with this" +
    " claim number.";
            this.label_Rule2.AutoSize = true;
            this.label_Rule2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Rule2.Location = new System.Drawing.Point(35, 196);
            this.label_Rule2.MaximumSize = new System.Drawing.Size(600, 0);
            this.label_Rule2.Name = "label_Rule2";
            this.label_Rule2.Size = new System.Drawing.Size(586, 32);
            this.label_Rule2.TabIndex = 5;
            this.label_Rule2.Text = "If EXACTLY ONE demand exists for this claim number where your company is the dema" +
    "nder --- this evidence will be attached to the existing demand only.";
            this.label_Rule3.AutoSize = true;
            this.label_Rule3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Rule3.Location = new System.Drawing.Point(35, 239);
            this.label_Rule3.MaximumSize = new System.Drawing.Size(600, 0);
            this.label_Rule3.Name = "label_Rule3";
            this.label_Rule3.Size = new System.Drawing.Size(582, 32);
            this.label_Rule3.TabIndex = 6;
            this.label_Rule3.Text = "If MORE THAN ONE demand exists for this claim number where your company is the dem" +
    "ander --- this evidence will be DISCARDED, as the system cannot determine which " +
    "demand to attach to.";
            this.label_Rule4.AutoSize = true;
            this.label_Rule4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Rule4.Location = new System.Drawing.Point(35, 280);
            this.label_Rule4.MaximumSize = new System.Drawing.Size(600, 0);
            this.label_Rule4.Name = "label_Rule4";
            this.label_Rule4.Size = new System.Drawing.Size(599, 48);
            this.label_Rule4.TabIndex = 7;
            this.label_Rule4.Text = resources.GetString("label_Rule4.Text");
            this.button_Ok.Location = new System.Drawing.Point(483, 349);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 9;
            this.button_Ok.Text = "OK";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(564, 349);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            this.label_Bullet1.AutoSize = true;
            this.label_Bullet1.Location = new System.Drawing.Point(16, 153);
            this.label_Bullet1.Name = "label_Bullet1";
            this.label_Bullet1.Size = new System.Drawing.Size(14, 13);
            this.label_Bullet1.TabIndex = 10;
            this.label_Bullet1.Text = "B";
            this.label_Bullet2.AutoSize = true;
            this.label_Bullet2.Location = new System.Drawing.Point(16, 196);
            this.label_Bullet2.Name = "label_Bullet2";
            this.label_Bullet2.Size = new System.Drawing.Size(14, 13);
            this.label_Bullet2.TabIndex = 11;
            this.label_Bullet2.Text = "B";
            this.label_Bullet3.AutoSize = true;
            this.label_Bullet3.Location = new System.Drawing.Point(16, 239);
            this.label_Bullet3.Name = "label_Bullet3";
            this.label_Bullet3.Size = new System.Drawing.Size(14, 13);
            this.label_Bullet3.TabIndex = 12;
            this.label_Bullet3.Text = "B";
            this.label_Bullet4.AutoSize = true;
            this.label_Bullet4.Location = new System.Drawing.Point(16, 280);
            this.label_Bullet4.Name = "label_Bullet4";
            this.label_Bullet4.Size = new System.Drawing.Size(14, 13);
            this.label_Bullet4.TabIndex = 13;
            this.label_Bullet4.Text = "B";
            this.AcceptButton = this.button_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(660, 381);
            this.Controls.Add(this.label_Bullet4);
            this.Controls.Add(this.label_Bullet3);
            this.Controls.Add(this.label_Bullet2);
            this.Controls.Add(this.label_Bullet1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.label_Rule4);
            this.Controls.Add(this.label_Rule3);
            this.Controls.Add(this.label_Rule2);
            this.Controls.Add(this.label_Rule1);
            this.Controls.Add(this.label_RuleMsg);
            this.Controls.Add(this.label_Msg2);
            this.Controls.Add(this.label_Msg1);
            this.Controls.Add(this.label_Warning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubroNetworkTimeoutForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Network Timeout or Error";
            this.Load += new System.EventHandler(this.SubroNetworkTimeout_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_Warning;
        private System.Windows.Forms.Label label_Msg1;
        private System.Windows.Forms.Label label_Msg2;
        private System.Windows.Forms.Label label_RuleMsg;
        private System.Windows.Forms.Label label_Rule1;
        private System.Windows.Forms.Label label_Rule2;
        private System.Windows.Forms.Label label_Rule3;
        private System.Windows.Forms.Label label_Rule4;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_Bullet1;
        private System.Windows.Forms.Label label_Bullet2;
        private System.Windows.Forms.Label label_Bullet3;
        private System.Windows.Forms.Label label_Bullet4;
    }
}
