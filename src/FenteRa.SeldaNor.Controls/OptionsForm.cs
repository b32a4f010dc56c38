/*
 * Edits the two subrogation alert flags held in SubrogationOptions through matching check boxes.
 * Load copies the flags into the boxes, and OK copies them back before saving to
 * SubroSettingsPath, so the caller sets both properties before showing the form. Cancel never
 * touches SubrogationOptions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// Subrogation options: whether the matching-cases dialog alerts the user when the lookup finds
    /// no case or exactly one case. OK stores the choice in SubrogationOptions and writes it to
    /// SubroSettingsPath; Cancel keeps the options as they were.
    /// </summary>
    public class OptionsForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(OptionsForm));

        private IContainer components;
        private GroupBox groupBox_SubroAlerts;
        private CheckBox checkBox_AlertNoCase;
        private CheckBox checkBox_AlertOneCase;
        private Button button_Ok;
        private Button button_Cancel;

        /// <summary>
        /// OK writes into this same object, so a caller that assigns its own settings instance sees
        /// the new flags after the form closes.
        /// </summary>
        public AFSubroSettings SubrogationOptions { get; set; }

        public string SubroSettingsPath { get; set; }

        public OptionsForm()
        {
            InitializeComponent();
            // Gives Load a settings object to read even when the caller assigns none.
            SubrogationOptions = new AFSubroSettings();
        }

        private void OptionsForm_Load(object sender, EventArgs e)
        {
            checkBox_AlertNoCase.Checked = SubrogationOptions.AlertNoCase;
            checkBox_AlertOneCase.Checked = SubrogationOptions.AlertOneCase;
            button_Ok.Select();
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            SubrogationOptions.AlertNoCase = checkBox_AlertNoCase.Checked;
            SubrogationOptions.AlertOneCase = checkBox_AlertOneCase.Checked;
            // A failed write is logged; the options still apply until the program ends.
            if (!AFSubroSettings.WriteSubroSettingsToXml(SubrogationOptions, SubroSettingsPath))
            {
                log.Error("Save operation for subro options XML failed");
            }
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the check is false and only the
            // base class disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With StartPosition Manual the form opens at its Location property, so placing it is up
        /// to the caller.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox_SubroAlerts = new GroupBox();
            checkBox_AlertNoCase = new CheckBox();
            checkBox_AlertOneCase = new CheckBox();
            button_Ok = new Button();
            button_Cancel = new Button();
            groupBox_SubroAlerts.SuspendLayout();
            SuspendLayout();
            groupBox_SubroAlerts.Controls.Add(checkBox_AlertNoCase);
            groupBox_SubroAlerts.Controls.Add(checkBox_AlertOneCase);
            groupBox_SubroAlerts.Location = new System.Drawing.Point(12, 12);
            groupBox_SubroAlerts.Name = "groupBox_SubroAlerts";
            groupBox_SubroAlerts.Size = new System.Drawing.Size(400, 76);
            groupBox_SubroAlerts.TabIndex = 0;
            groupBox_SubroAlerts.TabStop = false;
            groupBox_SubroAlerts.Text = "Subrogation claim lookup";
            checkBox_AlertNoCase.AutoSize = true;
            checkBox_AlertNoCase.Location = new System.Drawing.Point(14, 22);
            checkBox_AlertNoCase.Name = "checkBox_AlertNoCase";
            checkBox_AlertNoCase.TabIndex = 0;
            checkBox_AlertNoCase.Text = "Alert me when &no matching case is found";
            checkBox_AlertOneCase.AutoSize = true;
            checkBox_AlertOneCase.Location = new System.Drawing.Point(14, 46);
            checkBox_AlertOneCase.Name = "checkBox_AlertOneCase";
            checkBox_AlertOneCase.TabIndex = 1;
            checkBox_AlertOneCase.Text = "Alert me when exactly &one matching case is found";
            button_Ok.Location = new System.Drawing.Point(256, 100);
            button_Ok.Name = "button_Ok";
            button_Ok.Size = new System.Drawing.Size(75, 23);
            button_Ok.TabIndex = 1;
            button_Ok.Text = "OK";
            button_Ok.Click += button_Ok_Click;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new System.Drawing.Point(337, 100);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(75, 23);
            button_Cancel.TabIndex = 2;
            button_Cancel.Text = "Cancel";
            button_Cancel.Click += button_Cancel_Click;
            AcceptButton = button_Ok;
            CancelButton = button_Cancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(424, 135);
            Controls.Add(groupBox_SubroAlerts);
            Controls.Add(button_Ok);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OptionsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Options";
            Load += OptionsForm_Load;
            groupBox_SubroAlerts.ResumeLayout(false);
            groupBox_SubroAlerts.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
