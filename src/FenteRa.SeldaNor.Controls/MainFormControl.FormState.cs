/*
 * Keeps the enabled, visible and default-button state of the main control's eSubro and arbitration
 * tabs, clears each tab, drives the status bar labels and saves the last case reference to a user
 * settings XML file. SetSubroFormComponents combines the caller's flag with SendDocumentEnabled
 * for the send buttons, then calls SetSubroAcceptButton so the host form's Enter and Escape
 * buttons follow the new state. The send-document handler chooses the eSubro or arbitration path
 * by which radio button is checked. The status bar and settings methods work on the shared
 * statusBar, configSettings and userSettings fields.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Events;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// The main content form for SeldaNorSetup
    /// </summary>
    public partial class MainFormControl : UserControl
    {
        #region Events

        #region Set Subro Properties

        /// <summary>
        /// Sets properties for forms that use the SubroMatchingCases controls
        /// </summary>
        /// <param name="enabled">True to enable, false to disable</param>
        public void SetSubroFormComponents(bool enabled = true)
        {
            // These three buttons need both the caller's flag and SendDocumentEnabled; for example
            // enabled=true with SendDocumentEnabled=false leaves them disabled, while Cancel, the
            // application choice and the menus below become enabled.
            button_SubroSendDoc.Enabled = enabled && SendDocumentEnabled;
            button_SubroSelectMultiple.Enabled = enabled && SendDocumentEnabled;
            button_SubroUsePriorClaim.Enabled = enabled && SendDocumentEnabled;

            button_SubroCancel.Enabled = enabled;
            groupBox_ApplicationChoice.Enabled = enabled;
            menuItem_SwitchApplication.Enabled = enabled;

            menuItem_Options.Enabled = enabled;

            // The item is only touched while Available, so an item hidden by
            // SubroSelectMultipleMenu(false) is not re-enabled here.
            if (menuItem_SubroSelectMultiple.Available)
            {
                menuItem_SubroSelectMultiple.Enabled = enabled;
            }

            // Runs after the Enabled values above are set, so the accept button check sees the new
            // state.
            SetSubroAcceptButton();
        }

        /// <summary>
        /// Points the host form's AcceptButton at the send button only while that button is
        /// enabled, and sets CancelButton each time; does nothing while the control has no parent
        /// form.
        /// </summary>
        public void SetSubroAcceptButton()
        {

            if (FindForm() != null)
            {
                if (button_SubroSendDoc.Enabled) FindForm().AcceptButton = button_SubroSendDoc;
                FindForm().CancelButton = button_SubroCancel;
            }

        }

        /// <summary>
        /// Event handling for enabling or disabling the send document components
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event argument with which to enable/disable</param>
        private void mainFormControl_SendDocEnabledChanged(object sender, SendDocumentEnabledChangedEventArgs e)
        {
            // Only the tab whose radio button is checked is updated; if neither is checked nothing
            // changes.
            if (radioButton_ESubro.Checked)
            {
                SetSubroFormComponents(e.Enabled);

                // Overrides the false that SetSubroFormComponents(false) gives Cancel, so the user
                // can still cancel while sending is disabled.
                button_SubroCancel.Enabled = true;
                panel_SubroEvidenceMultiple.Enabled = e.Enabled;
                textBox_ClaimNumber.Enabled = e.Enabled;
            }

            else if (radioButton_Arbitration.Checked)
            {
                if (e.Enabled)
                {
                    // The second argument is true only when at least one declared evidence item is
                    // selected; for example two items with none selected leads to
                    // SetOlfFormComponents(true, false).
                    if (selectDeclaredEvidForm.DeclaredEvidenceItems.Where(o => o.Selected).ToList().Count >= 1)
                    {
                        SetOlfFormComponents(true, true);
                    }
                    else
                    {
                        SetOlfFormComponents(true, false);
                    }
                }
                else
                {
                    SetOlfFormComponents(false, false);
                }

                // As on the eSubro path, Cancel stays enabled whatever e.Enabled is.
                button_OlfCancel.Enabled = true;
                panel_DeclEvidenceMultiple.Enabled = e.Enabled;
                textBox_ClaimOrDocket.Enabled = e.Enabled;
            }
        }

        /// <summary>
        /// Sets the shortcut, Enabled and Visible together, so a hidden item carries no shortcut.
        /// </summary>
        private void OlfSelectMultipleMenu(bool enable)
        {
            if (enable)
            {
                menuItem_OlfSelectMultiple.ShortcutKeys = WinformUtil.Control_M();
            }
            else
            {
                menuItem_OlfSelectMultiple.ShortcutKeys = Keys.None;
            }

            menuItem_OlfSelectMultiple.Enabled = enable;
            menuItem_OlfSelectMultiple.Visible = enable;
        }

        /// <summary>
        /// Public counterpart for the eSubro menu item, using the same shortcut; enable defaults to
        /// true.
        /// </summary>
        public void SubroSelectMultipleMenu(bool enable = true)
        {
            if (enable)
            {
                menuItem_SubroSelectMultiple.ShortcutKeys = WinformUtil.Control_M();
            }
            else
            {
                menuItem_SubroSelectMultiple.ShortcutKeys = Keys.None;
            }

            menuItem_SubroSelectMultiple.Enabled = enable;
            menuItem_SubroSelectMultiple.Visible = enable;
        }



        /// <summary>
        /// Exactly one of the single and multiple evidence panels is visible after this call.
        /// </summary>
        private void setSubroEvidencePanels(bool showSingleView)
        {
            panel_SubroEvidenceSingle.Visible = showSingleView;
            panel_SubroEvidenceMultiple.Visible = !showSingleView;
        }


        /// <summary>
        /// Clear the eSubro evidence UI
        /// </summary>
        public void ClearSubroTabPage()
        {
            textBox_ClaimNumber.Text = string.Empty;
            comboBox_SubroEvidenceType.SelectedItem = null;
            textBox_SubroEvidenceDescr_SetText(string.Empty);

            // A cleared tab starts with Viewable checked.
            checkBox_Viewable.Checked = true;

            // Makes the menu item visible first, so the Available check in SetSubroFormComponents
            // passes and the item is enabled.
            SubroSelectMultipleMenu(true);
            SetSubroFormComponents(true);

            selectEvidTypesForm.ClearSelectedEvidenceItems();

            setSubroEvidencePanels(true);
            // Focus returns to the claim number box for the next entry.
            textBox_ClaimNumber.Select();
        }

        #endregion Set Subro Properties

        /// <summary>
        /// Clears out the UI for Online Forum Loader
        /// </summary>
        private void clearOlfTabPage()
        {
            label_Role.Text = string.Empty;
            label_CaseNumberCaption.Text = string.Empty;
            label_ClaimOrDocket.Text = string.Empty;
            label_DeclEvidenceType.Text = string.Empty;
            textBox_DeclEvidenceDescr.Text = string.Empty;

            selectDeclaredEvidForm.ClearDeclaredEvidence();
            // Reloads the grid from the just-cleared list so it shows no stale rows.
            loadOlfEvidenceGrid(selectDeclaredEvidForm.DeclaredEvidenceItems);

            arbMatchingCasesForm.ClearArbitrationCases();

            // All three arbitration panels are hidden after a clear.
            panel_SelectedArbCaseInfo.Visible = false;
            panel_DeclEvidenceSingle.Visible = false;
            panel_DeclEvidenceMultiple.Visible = false;

            // Hides the menu item and removes its shortcut.
            OlfSelectMultipleMenu(false);
        }

        /// <summary>
        /// Get the point on the screen where a control is located
        /// </summary>
        public Point GetLocationOnScreen()
        {
            // Location is relative to the parent's client area, so the parent converts it.
            return this.Parent.PointToScreen(this.Location);
        }
        #endregion Events

        
        /// <summary>
        /// Closes the main form
        /// </summary>
        private void closeForm()
        {
            // The log entry is written before Close so the request is recorded.
            log.Info("MainFormControl is calling form close on parent");
            FindForm().Close();
        }
        #region Status Bar

        public void StatusBarReady(string message = "")
        {
            // Worked example: "  done " gives "Ready, done"; null, empty or whitespace gives
            // "Ready".
            message = string.IsNullOrWhiteSpace(message) ? string.Empty : ", " + message.Trim();
            SetStatusBarLeftText("Ready" + message);
        }

        public void SetStatusBarLeftText(string text)
        {
            // The label is looked up by item name; if it is missing or not a ToolStripStatusLabel
            // the text is not set and no error is raised.
            var statusBar_LabelLeftControl = statusBar.Items["statusBar_LabelLeft"] as ToolStripStatusLabel;

            if (statusBar_LabelLeftControl != null)
            {
                statusBar_LabelLeftControl.Text = text;
                // Refresh and DoEvents repaint the label at once even during long work on the UI
                // thread; DoEvents also processes pending messages, so other handlers can run
                // before this method returns.
                statusBar.Refresh();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Show the correct status bar labels based on the endpoint
        /// </summary>
        private void initStatusBar()
        {
            string endpointHost = configSettings.GetEndpointHost();
            bool isProduction = configSettings.IsProduction(endpointHost);

            var statusBar_LabelRight = (statusBar.Items["statusBar_LabelRight"] as ToolStripStatusLabel);
            var statusBar_LabelLeft = (statusBar.Items["statusBar_LabelLeft"] as ToolStripStatusLabel);

            // Unlike SetStatusBarLeftText, a missing label here is treated as an error and throws.
            if (statusBar_LabelRight == null || statusBar_LabelLeft == null)
            {
                throw new InvalidOperationException("The SeldaNor main form is missing a status bar label");
            }

            // Spring makes the left label take the remaining width, which pushes the right label
            // to the right edge.
            statusBar_LabelLeft.Spring = true;

            if (isProduction)
            {
                // In production the right label is hidden entirely.
                statusBar_LabelRight.Visible = false;
            }
            else
            {
                statusBar_LabelRight.ForeColor = Color.Red;
                // Building from the existing font keeps its family and size and adds bold.
                statusBar_LabelRight.Font = new Font(statusBar_LabelRight.Font, FontStyle.Bold);

                if (!string.IsNullOrWhiteSpace(endpointHost))
                {
                    statusBar_LabelRight.Text = "Test Configuration";
                    statusBar_LabelRight.ToolTipText = "Documents will be uploaded to the testing system at " + endpointHost;
                }
                else
                {
                    // A non-production configuration with a blank host shows an error marker
                    // instead of the host name.
                    statusBar_LabelRight.Text = "[Error]";
                    statusBar_LabelRight.ToolTipText = "Could not determine server name";
                }

                statusBar_LabelRight.Visible = true;
            }
        }
        #endregion Status Bar

        #region Settings

        /// <summary>
        /// Save Subro user settings to the local cache for a particular local user
        /// </summary>
        /// <param name="filePath">The path to save the file</param>
        /// <param name="claimNumber">The claim number</param>
        public void SaveUserSettingsForSubro(string filePath, string claimNumber)
        {
            // Domain and reference are overwritten and the associations rebuilt one per
            // subrogation case with its Selected flag, so the saved list mirrors the current case
            // list.
            userSettings.Domain = ApplicationDomain.SUBROGATION;
            userSettings.PrevCaseReference = claimNumber;
            userSettings.PrevCaseAssociations.Clear();


            foreach (var subroCase in subroMatchingCasesForm.SubrogationCases)
            {
                SubroCaseAssociation settingsAssociate = new SubroCaseAssociation();
                settingsAssociate.CaseUniqueId = subroCase.UniqueCaseId;
                settingsAssociate.IsCaseAssociated = subroCase.Selected;

                userSettings.PrevCaseAssociations.Add(settingsAssociate);
            }

            // A failed write is only logged; the caller is not told.
            if (!AFUserSettings.WriteUserSettingsToXml(userSettings, filePath))
            {
                log.Error("Save operation for SUBRO user settings XML failed");
            }
        }

        /// <summary>
        /// Save Arbitration user settings to the local cache for a particular local user
        /// </summary>
        /// <param name="filePath">The path to save the file</param>
        /// <param name="caseRef">The case reference number (Claim Number or Docket Number)</param>
        public void SaveUserSettingsForArb(string filePath, string caseRef)
        {
            // Arbitration saves no case associations: the list is cleared and left empty.
            userSettings.Domain = ApplicationDomain.ARBITRATION;
            userSettings.PrevCaseReference = caseRef;
            userSettings.PrevCaseAssociations.Clear();

            if (!AFUserSettings.WriteUserSettingsToXml(userSettings, filePath))
            {
                log.Error("Save operation for OLF user settings XML failed");
            }
        }

        #endregion Settings

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when disposing is true, that is from Dispose() and not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose
    }
}
