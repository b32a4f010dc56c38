/*
 * Asks whether evidence items without attachments should be attached to existing items or uploaded
 * anew, and reports the choice through Result. Load resets Result to CANCEL, so closing the window
 * in any other way leaves CANCEL, while each button sets its own value before closing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using FenteRa.SeldaNor.Controls.Properties;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.Controls
{
    public partial class TrsDialogResultForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(TrsDialogResultForm));

        /// <summary>
        /// Both buttons have DialogResult Cancel in the designer, so ShowDialog returns Cancel
        /// whatever is clicked, and callers must read this property after the dialog closes.
        /// </summary>
        public TrsDialogResult Result { get; set; }

        public TrsDialogResultForm()
        {
            InitializeComponent();

            label_Message.Text = Resources.DialogMsg_TrsPredefinedEvidence;

            // Set information icon to picture's box
            Bitmap iconBitmap = SystemIcons.Information.ToBitmap();
            pictureBox_infoIcon.Image = iconBitmap;

            label_Message.Font = new Font(SystemFonts.MessageBoxFont.Name, SystemFonts.MessageBoxFont.Size);
        }

        #region Form controls event handlers

        /// <summary>
        /// Load overwrites any Result value assigned before the form is shown.
        /// </summary>
        private void TrsDialogResultForm_Load(object sender, EventArgs e)
        {
            log.Debug("TrsDialogResultForm_Load...");

            // Set default result
            Result = TrsDialogResult.CANCEL;

            // Set button focus to 'Attach To Existing'
            button_UsePredefined.Select();
        }

        // "Attach To Existing" button
        private void button_UsePredefined_Click(object sender, EventArgs e)
        {
            // Set result
            Result = TrsDialogResult.USEPREDEFINED;

            Close();
        }

        // "Upload New" button
        private void button_CreateNew_Click(object sender, EventArgs e)
        {
            // Set result
            Result = TrsDialogResult.CREATENEW;

            Close();
        }

        #endregion
    }
}
