namespace FenteRa.SeldaNor.AFPrint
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
            this.SuspendLayout();
            // 
            // mainFormControl
            // 
            this.mainFormControl.CancelDocumentButtonText = "Cancel";
            this.mainFormControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.mainFormControl.DocumentMetaDataPath = null;
            this.mainFormControl.FormTitlePrefix = "SeldaNor - ";
            this.mainFormControl.Location = new global::System.Drawing.Point(0, 0);
            this.mainFormControl.Margin = new global::System.Windows.Forms.Padding(0);
            this.mainFormControl.MetaDataGuid = "";
            this.mainFormControl.Name = "mainFormControl";
            this.mainFormControl.PathToPropertiesFile = "";
            this.mainFormControl.SendDocumentButtonText = "Send Document";
            this.mainFormControl.SendDocumentEnabled = false;
            this.mainFormControl.Size = new global::System.Drawing.Size(755, 523);
            this.mainFormControl.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(755, 523);
            this.Controls.Add(this.mainFormControl);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "SeldaNor - AFPrint";
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new global::System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.MainFormControl mainFormControl;
    }
}
