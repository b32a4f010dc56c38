using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Principal;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// This displays information regarding a Network timeout, and consequence of continuing with submitting the selected evidence
    /// will send.  It is up to the caller to decide what to do with this evidence.
    /// </summary>
    public partial class SubroNetworkTimeoutForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays false unless OK is clicked, so Esc, Cancel and the title-bar close all leave
        /// Cancelled true.
        /// </summary>
        private bool formAccepted;
        public bool Cancelled
        {
            // Callers should read this rather than the ShowDialog result: the OK button has no
            // DialogResult, so closing a modal form this way also returns Cancel.
            get { return !formAccepted; }
        }

        #region Constructors

        public SubroNetworkTimeoutForm()
        {
            InitializeComponent();
        }

        #endregion
        #region Form Control Methods

        /// <summary>
        /// Handles the Form's Load event.
        /// </summary>
        /// <param name="sender">The Sender is the form object.</param>
        /// <param name="e">The event arguments -- unused.</param>
        private void SubroNetworkTimeout_Load(System.Object sender, System.EventArgs e)
        {
            this.formAccepted = false;
            // Replaces the designer's placeholder letter, so the final bullet glyph appears only
            // once the form has loaded.
            this.label_Bullet1.Text = "\x25A0";
            this.label_Bullet2.Text = "\x25A0";  //black square
            this.label_Bullet3.Text = "\x25A0";
            this.label_Bullet4.Text = "\x25A0";
        }

        #endregion 

        #region Button Control Methods
        /// <summary>
        /// Handles the OK button Click event.  Accept options and close form.
        /// </summary>
        /// <param name="sender">The sender is the button sending the event.</param>
        /// <param name="e">The event arguments.</param>
        private void button_Ok_Click(System.Object sender, System.EventArgs e)
        {

            // Set before Close so the closing handler and Cancelled both see the accepted state.
            this.formAccepted = true;
            this.Close();
        }

        /// <summary>
        /// Handles the Cancel button Click event.  Close form.
        /// </summary>
        /// <param name="sender">The sender is the button sending the event.</param>
        /// <param name="e">The event arguments.</param>
        private void button_Cancel_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }


        #endregion
        #region Form Control Methods
        /// <summary>
        /// Handles the form closing event.  
        /// </summary>
        /// <param name="sender">The sender is the form.</param>
        /// <param name="e">The event arguments.</param>
        private void SubroNetworkTimeout_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only a user-initiated close can reach cancelForm; shutdown, owner or application
            // exits close without it.
            switch (e.CloseReason)
            {
                case System.Windows.Forms.CloseReason.None:
                case System.Windows.Forms.CloseReason.WindowsShutDown:
                case System.Windows.Forms.CloseReason.MdiFormClosing:
                case System.Windows.Forms.CloseReason.TaskManagerClosing:
                case System.Windows.Forms.CloseReason.FormOwnerClosing:
                case System.Windows.Forms.CloseReason.ApplicationExitCall:
                    break;
                case System.Windows.Forms.CloseReason.UserClosing:
                    // OK sets formAccepted before closing, so only Cancel, Esc or the title-bar
                    // close get here unaccepted.
                    if (!this.formAccepted)
                    {
                        this.cancelForm();
                    }
                    break;
            }
        }

        /// <summary>
        /// Cancel form -- nothing big here
        /// </summary>
        private void cancelForm()
        {
            //nothing really happens here anymore.
        }
        #endregion 
    }
}
