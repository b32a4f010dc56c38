namespace FenteRa.SeldaNor.GarveRia
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainFormControl = new Controls.MainFormControl();
            this.groupBox_Originals = new System.Windows.Forms.GroupBox();
            this.radioButton_TwoSided = new System.Windows.Forms.RadioButton();
            this.radioButton_SingleSided = new System.Windows.Forms.RadioButton();
            this.groupBox_Originals.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainFormControl
            // 
            this.mainFormControl.CancelDocumentButtonText = "Close";
            this.mainFormControl.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.mainFormControl.DocumentMetaDataPath = null;
            this.mainFormControl.FormTitlePrefix = "GarveRia - ";
            this.mainFormControl.Location = new global::System.Drawing.Point(0, 0);
            this.mainFormControl.Margin = new global::System.Windows.Forms.Padding(0);
            this.mainFormControl.MetaDataGuid = "";
            this.mainFormControl.Name = "mainFormControl";
            this.mainFormControl.PathToPropertiesFile = "";
            this.mainFormControl.SendDocumentButtonText = "Scan Document";
            this.mainFormControl.SendDocumentEnabled = false;
            this.mainFormControl.Size = new global::System.Drawing.Size(755, 523);
            this.mainFormControl.TabIndex = 0;
            // 
            // groupBox_Originals
            // 
            this.groupBox_Originals.BackColor = global::System.Drawing.Color.White;
            this.groupBox_Originals.Controls.Add(this.radioButton_TwoSided);
            this.groupBox_Originals.Controls.Add(this.radioButton_SingleSided);
            this.groupBox_Originals.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox_Originals.ForeColor = global::System.Drawing.Color.FromArgb(0, 107, 84);
            this.groupBox_Originals.Location = new global::System.Drawing.Point(20, 446);
            this.groupBox_Originals.Name = "groupBox_Originals";
            this.groupBox_Originals.Size = new global::System.Drawing.Size(346, 46);
            this.groupBox_Originals.TabIndex = 1;
            this.groupBox_Originals.TabStop = false;
            this.groupBox_Originals.Text = "Originals";
            // 
            // radioButton_TwoSided
            // 
            this.radioButton_TwoSided.AutoSize = true;
            this.radioButton_TwoSided.Enabled = false;
            this.radioButton_TwoSided.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.radioButton_TwoSided.ForeColor = global::System.Drawing.Color.Black;
            this.radioButton_TwoSided.Location = new global::System.Drawing.Point(196, 18);
            this.radioButton_TwoSided.Name = "radioButton_TwoSided";
            this.radioButton_TwoSided.Size = new global::System.Drawing.Size(137, 20);
            this.radioButton_TwoSided.TabIndex = 1;
            this.radioButton_TwoSided.Text = "Two-Sided (Duplex)";
            this.radioButton_TwoSided.UseVisualStyleBackColor = true;
            // 
            // radioButton_SingleSided
            // 
            this.radioButton_SingleSided.AutoSize = true;
            this.radioButton_SingleSided.Checked = true;
            this.radioButton_SingleSided.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.radioButton_SingleSided.ForeColor = global::System.Drawing.Color.Black;
            this.radioButton_SingleSided.Location = new global::System.Drawing.Point(16, 18);
            this.radioButton_SingleSided.Name = "radioButton_SingleSided";
            this.radioButton_SingleSided.Size = new global::System.Drawing.Size(146, 20);
            this.radioButton_SingleSided.TabIndex = 0;
            this.radioButton_SingleSided.TabStop = true;
            this.radioButton_SingleSided.Text = "One-Sided (Simplex)";
            this.radioButton_SingleSided.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(755, 523);
            this.Controls.Add(this.groupBox_Originals);
            this.Controls.Add(this.mainFormControl);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
            this.Tag = "";
            this.Activated += new global::System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new global::System.EventHandler(this.MainForm_Load);
            this.groupBox_Originals.ResumeLayout(false);
            this.groupBox_Originals.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.MainFormControl mainFormControl;
        private System.Windows.Forms.GroupBox groupBox_Originals;
        private System.Windows.Forms.RadioButton radioButton_TwoSided;
        private System.Windows.Forms.RadioButton radioButton_SingleSided;
    }
}
