namespace FenteRa.SeldaNor.AFSpoolFile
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
            this.label_CurrentFileCopy = new System.Windows.Forms.Label();
            this.progressBar_SpoolFiles = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker_CopyProgress = new System.ComponentModel.BackgroundWorker();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_ErrorMessage = new System.Windows.Forms.Label();
            this.label_FileCopyCaption = new System.Windows.Forms.Label();
            this.panel_ErrorMsg = new System.Windows.Forms.Panel();
            this.panel_ErrorMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_CurrentFileCopy
            // 
            this.label_CurrentFileCopy.AutoSize = true;
            this.label_CurrentFileCopy.BackColor = System.Drawing.SystemColors.Control;
            this.label_CurrentFileCopy.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_CurrentFileCopy.Location = new System.Drawing.Point(151, 20);
            this.label_CurrentFileCopy.Name = "label_CurrentFileCopy";
            this.label_CurrentFileCopy.Size = new System.Drawing.Size(155, 16);
            this.label_CurrentFileCopy.TabIndex = 1;
            this.label_CurrentFileCopy.Text = "[Current file being copied]";
            // 
            // progressBar_SpoolFiles
            // 
            this.progressBar_SpoolFiles.Location = new System.Drawing.Point(81, 52);
            this.progressBar_SpoolFiles.Name = "progressBar_SpoolFiles";
            this.progressBar_SpoolFiles.Size = new System.Drawing.Size(279, 44);
            this.progressBar_SpoolFiles.TabIndex = 3;
            // 
            // backgroundWorker_CopyProgress
            // 
            this.backgroundWorker_CopyProgress.WorkerReportsProgress = true;
            this.backgroundWorker_CopyProgress.WorkerSupportsCancellation = true;
            this.backgroundWorker_CopyProgress.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_CopyProgress_DoWork);
            this.backgroundWorker_CopyProgress.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_CopyProgress_ProgressChanged);
            this.backgroundWorker_CopyProgress.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_CopyProgress_RunWorkerCompleted);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(162, 113);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(116, 23);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "Cancel Sending Files";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // label_ErrorMessage
            // 
            this.label_ErrorMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ErrorMessage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.label_ErrorMessage.Location = new System.Drawing.Point(0, 0);
            this.label_ErrorMessage.Name = "label_ErrorMessage";
            this.label_ErrorMessage.Size = new System.Drawing.Size(440, 30);
            this.label_ErrorMessage.TabIndex = 5;
            this.label_ErrorMessage.Text = "Spooling process failed, see log for detailed error";
            this.label_ErrorMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_FileCopyCaption
            // 
            this.label_FileCopyCaption.AutoSize = true;
            this.label_FileCopyCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_FileCopyCaption.Location = new System.Drawing.Point(78, 20);
            this.label_FileCopyCaption.Name = "label_FileCopyCaption";
            this.label_FileCopyCaption.Size = new System.Drawing.Size(74, 16);
            this.label_FileCopyCaption.TabIndex = 6;
            this.label_FileCopyCaption.Text = "Processed:";
            // 
            // panel_ErrorMsg
            // 
            this.panel_ErrorMsg.Controls.Add(this.label_ErrorMessage);
            this.panel_ErrorMsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_ErrorMsg.Location = new System.Drawing.Point(0, 142);
            this.panel_ErrorMsg.Name = "panel_ErrorMsg";
            this.panel_ErrorMsg.Size = new System.Drawing.Size(440, 30);
            this.panel_ErrorMsg.TabIndex = 7;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 172);
            this.Controls.Add(this.panel_ErrorMsg);
            this.Controls.Add(this.label_FileCopyCaption);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.progressBar_SpoolFiles);
            this.Controls.Add(this.label_CurrentFileCopy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Send Files to AFPrint";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.panel_ErrorMsg.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_CurrentFileCopy;
        private System.Windows.Forms.ProgressBar progressBar_SpoolFiles;
        private System.ComponentModel.BackgroundWorker backgroundWorker_CopyProgress;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_ErrorMessage;
        private System.Windows.Forms.Label label_FileCopyCaption;
        private System.Windows.Forms.Panel panel_ErrorMsg;
    }
}
