/*
 * Shows a warning dialog saying no case matched a case reference, with a link that opens a
 * create-case URL taken from settings. Callers must set CaseReference and SettingsMgr before the
 * form is first shown, because the Load handler reads both to build the message text and the link
 * target.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using FenteRa.SeldaNor.Controls.Properties;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.Controls
{
    public partial class NoCasesFoundForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(NoCasesFoundForm));

        public string CaseReference { get; set; }
        public AFSettingsManager SettingsMgr { get; set; }

        public NoCasesFoundForm()
        {
            InitializeComponent();

            // Set warning icon to picture's box
            Bitmap iconBitmap = SystemIcons.Warning.ToBitmap();
            pictureBox_WarningIcon.Image = iconBitmap;

            // Replaces the designer's fixed fonts with the system message-box font so the dialog
            // looks like a standard message box.
            label_Message.Font = new Font(SystemFonts.MessageBoxFont.Name, SystemFonts.MessageBoxFont.Size);
            label_LinkMsg.Font = new Font(SystemFonts.MessageBoxFont.Name, SystemFonts.MessageBoxFont.Size);
            linkLabel_CreateCase.Font = new Font(SystemFonts.MessageBoxFont.Name, 9.75f);

            button_Ok.Select();
        }

        #region Form controls event handlers

        private void NoCasesFoundForm_Load(object sender, EventArgs e)
        {
            log.Debug("NoCasesFoundForm_Load...");

            label_Message.Text = String.Format(Resources.ErrorMsg_OlfCaseNotFound, CaseReference);

            // Update linklabel URL link
            linkLabel_CreateCase.Links.Remove(linkLabel_CreateCase.Links[0]);
            // Replaces the LinkLabel's default link with one that spans the whole text and carries
            // the URL as LinkData, which the click handler passes to Process.Start.
            linkLabel_CreateCase.Links.Add(0, linkLabel_CreateCase.Text.Length, SettingsMgr.TrsCreateCaseUrl);
        }

        private void linkLabel_CreateCase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            log.Debug("linkLabel_CreateCase_LinkClicked...");

            Process.Start(new ProcessStartInfo(e.Link.LinkData.ToString()));
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
