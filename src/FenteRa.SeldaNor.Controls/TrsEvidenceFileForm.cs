/*
 * Runs a dialog that shows one arbitration case's claim details above an evidence file control and
 * lets the user send the listed files. The caller sets TrsCase, EvidenceTypes, ValidFileTypes and
 * SelectedEvidenceFiles, then calls Initialize before showing the form. Load fills the case labels
 * and reloads the file list. Send validates each valid file's evidence types and then raises
 * TrsSendDocument, closing the form only when a handler sets DocumentSent. Cancelled reports
 * whether that successful send happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dynatrace.OpenKit.API;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;

using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Model;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// This class displays the dialog form that allows the user to assign evidence types to
    /// one or more evidence file(s).
    /// </summary>
    public partial class TrsEvidenceFileForm : Form
    {
        #region CLASS MEMBERS

        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(TrsEvidenceFileForm));
 
        /// <summary>
        /// Becomes true only after a TrsSendDocument handler reports DocumentSent. Load and Cancel
        /// reset it to false.
        /// </summary>
        private bool formAccepted;
        #endregion CLASS MEMBERS

        #region Public Properties

        /// <summary>
        /// True for every way of closing except a successful send, including the title-bar close
        /// button.
        /// </summary>
        public bool Cancelled { get { return !formAccepted; } }
 
        public TrsArbitrationCase TrsCase { get; set; }

        /// <summary>
        /// Passed unchanged to the control's ReloadFileList and Initialize, which interpret its
        /// contents.
        /// </summary>
        public string SelectedEvidenceFiles { get; set; }

        public List<AFFileType> ValidFileTypes { get; set; }

        /// <summary>
        /// Besides configuring the control, this prefix is prepended to the title of every alert
        /// this form raises.
        /// </summary>
        public string FormTitlePrefix 
        { 
            get { return evidenceFileControl_Trs.FormTitlePrefix; }
            set { evidenceFileControl_Trs.FormTitlePrefix = value; }
        }

        public string Cocode 
        { 
            get { return evidenceFileControl_Trs.Cocode; }
            set { evidenceFileControl_Trs.Cocode = value; }
        }

        public string Guid 
        { 
            get { return evidenceFileControl_Trs.Guid; }
            set { evidenceFileControl_Trs.Guid = value; }
        }

        public string SpoolFolderPath
        {
            get { return evidenceFileControl_Trs.SpoolFolderPath; }
            set { evidenceFileControl_Trs.SpoolFolderPath = value; }
        }

        public List<AFDocumentType> EvidenceTypes { get; set; }

        #endregion Public Properties

        #region Events

        /// <summary>
        /// SendDocument Event
        /// </summary>
        public event TrsSendDocumentEventHandler TrsSendDocument = delegate { };

        #endregion Events


        #region CLASS CONSTRUCTORS

        /// <summary>
        /// Class constructor
        /// </summary>
        public TrsEvidenceFileForm()
        {
            InitializeComponent();
        }

        #endregion CLASS CONSTRUCTORS


        #region CLASS METHODS

        /// <summary>
        /// Runs on every Load, so a reused form has its list and labels refreshed and starts out as
        /// cancelled again.
        /// </summary>
        private void TrsEvidenceFileForm_Load(object sender, EventArgs e)
        {
            log.Trace("TrsEvidenceFileForm_Load...");
            formAccepted = false;

            // Reload file list w/ reinitializing internal varaibles on the evidence file control
            evidenceFileControl_Trs.ReloadFileList(SelectedEvidenceFiles);

            // TRS Case Info
            if (TrsCase != null)
            {
                label_Insured.Text = TrsCase.YourInsuredFormatted;
                label_ClaimNumber.Text = TrsCase.ClaimNumberFormatted;
                label_LossState.Text = TrsCase.LossState;
                label_LossDate.Text = TrsCase.LossDateFormatted;
            }
            else
            {
                // TrsCase must be assigned before the form is shown. Otherwise loading fails here,
                // after the file list has already been reloaded.
                throw new InvalidOperationException("Form initialization error. The TrsCase property cannot be null.");
            }

            // With no files there is nothing to send, so focus moves to Cancel instead.
            button_SendDoc.Enabled = evidenceFileControl_Trs.GetFileCount() > 0;
            if (button_SendDoc.Enabled)
            {
                button_SendDoc.Select();
            }
            else
            {
                button_Cancel.Select();
            }
        }


        /// <summary>
        /// Builds the control's evidence type list from EvidenceTypes, so EvidenceTypes must be set
        /// first. It does nothing once the control reports Initialized, so later calls don't
        /// rebuild the list.
        /// </summary>
        public void Initialize()
        {
            if (!evidenceFileControl_Trs.Initialized)
            {
                // List Evidence Types
                List<AFDocumentType> sortedDocTypes = EvidenceTypes.OrderByDescending(o => o.FrequencyOfUse).ThenBy(o => o.DocumentDescription).ToList();

                // Ids are assigned 1..n in sorted order: highest FrequencyOfUse first, ties
                // ordered by description. For example, B (used 9 times) gets 1, "Alpha" (used 5)
                // gets 2 and "Beta" (used 5) gets 3.
                List<EvidenceType> evidenceTypes = new List<EvidenceType>();
                int nextId = 1;
                foreach (AFDocumentType evidenceType in sortedDocTypes)
                {
                    EvidenceType et = new EvidenceType
                    {
                        Id = nextId++,
                        Code = evidenceType.DocumentType,
                        Description = evidenceType.DocumentDescription,
                        OriginalUserDescription = string.Empty,
                        DocumentReceivedStatus = DocumentReceivedType.Unknown
                    };

                    evidenceTypes.Add(et);
                }

                // A failure inside the control's Initialize is only logged, so the dialog still
                // opens, possibly with an incomplete control.
                try
                {
                    evidenceFileControl_Trs.Initialize(ValidFileTypes, evidenceTypes, SelectedEvidenceFiles);
                }
                catch (Exception ex)
                {
                    log.Error("Exception initializing the TRS EvidenceFileControl", ex);
                }
            }
        }


        /// <summary>
        /// Alerts only when files are listed but none is valid. BeginInvoke queues the message box
        /// so it appears after the Shown handler returns and the form has finished displaying.
        /// </summary>
        private void TrsEvidenceFileForm_Shown(object sender, EventArgs e)
        {
            if (evidenceFileControl_Trs.GetFileCount() > 0 && evidenceFileControl_Trs.AllFilesInvalid())
            {
                // Yield control back to the form's thread
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    WinformUtil.ShowNoValidEvidenceAlert(FormTitlePrefix + "No Valid Evidence Files");
                }));
            }
        }


        private void button_SendDoc_Click(object sender, EventArgs e)
        {
            log.Info("button_SendDoc_Click...");

            // All inputs are disabled while validation and the send handlers run, so a second
            // click can't start another send. They are re-enabled below whenever the form stays
            // open.
            button_SendDoc.Enabled = false;
            button_Cancel.Enabled = false;
            evidenceFileControl_Trs.Enabled = false;

            if (validateTrsRequiredItems())
            {
                log.Debug("All TRS required items are valid");

                TrsSendDocumentEventArgs args = new TrsSendDocumentEventArgs();
                args.TrsCase = TrsCase;
                args.EvidenceFiles = evidenceFileControl_Trs.GetEvidenceFiles();
                args.EvidenceItems = null;                  // No CM evidence
                args.PredefinedEvidence = null;             // No pre-defined evidence types
                args.AllPredefinedEvidence = null;          // No pre-defined evidence types

                // The event starts with an empty delegate, so raising it with no subscribers
                // doesn't fail. The form closes only if a handler sets DocumentSent.
                TrsSendDocument(this, args);
                if (args.DocumentSent)
                {
                    formAccepted = true;
                    this.Close();
                }
            }

            button_SendDoc.Enabled = true;
            button_Cancel.Enabled = true;
            evidenceFileControl_Trs.Enabled = true;
        }



        /// <summary>
        /// This method validates that each file with a selected evidence type
        /// also has a valid description (if appropriate).
        /// </summary>
        /// <returns>
        /// Returns <c>true</c> if validation succeeds and <c>false</c> if it does not succeed.
        /// </returns>
        private bool validateTrsRequiredItems()
        {
            // Only files marked IsValid are checked; invalid files are skipped. The first valid
            // file that has no evidence type, or that has an invalid description, triggers an
            // alert, is selected in the list, and stops the loop. validFilesHaveNoEvidenceTypes
            // stays true only when no file is valid at all.
            bool valid = true;
            bool validFilesHaveNoEvidenceTypes = true;

            foreach (EvidenceFile ef in evidenceFileControl_Trs.GetEvidenceFiles())
            {
                if (ef.IsValid)
                {
                    validFilesHaveNoEvidenceTypes = false;
                    // check for any description errors
                    if (ef.EvidenceDescrDocTypes.Count > 0)
                    {
                        if (ef.EvidenceDescrDocTypes.Where(o => !o.IsValid).ToList().Count > 0)
                        {
                            valid = false;
                            WinformUtil.ShowOtherDescrNotValidAlert(FormTitlePrefix + "Evidence Description Error", ef.FileName);
                            // The Send click disabled the control, so it is re-enabled here to let
                            // the user correct the selected file.
                            evidenceFileControl_Trs.Enabled = true;
                            evidenceFileControl_Trs.SetSelectedFile(ef);
                            evidenceFileControl_Trs.SetFocusOnFileList();
                            break;
                        }
                    }
                    else
                    {
                        valid = false;
                        WinformUtil.ShowEvidenceTypeMissingAlert(FormTitlePrefix + "No Evidence Type Specified", ef.FileName);
                        evidenceFileControl_Trs.Enabled = true;
                        evidenceFileControl_Trs.SetSelectedFile(ef);
                        evidenceFileControl_Trs.SetFocusOnFileList();
                        break;
                    }
                }
            }

            // If all files are invalid, alert the user.
            if (validFilesHaveNoEvidenceTypes)
            {
                // Reached when the list is empty or every file is invalid. The first list entry is
                // selected by index.
                valid = false;
                WinformUtil.ShowNoValidEvidenceAlert(FormTitlePrefix + "No Valid Evidence Files");
                evidenceFileControl_Trs.Enabled = true;
                evidenceFileControl_Trs.SetSelectedFile(0);
                evidenceFileControl_Trs.SetFocusOnFileList();
            }

            return valid;
        }


        /// <summary>
        /// Sets formAccepted to false again so Cancelled is true even if an earlier step had
        /// changed it.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            formAccepted = false;
            this.Close();
        }

        #endregion CLASS METHODS

        /// <summary>
        /// When the last file is removed, sending is disabled and focus moves to Cancel. Adding
        /// files back doesn't re-enable Send here; that happens only on the next Load.
        /// </summary>
        private void evidenceFileControl_Trs_EvidenceFileDeleted(object sender, EvidenceFileDeletedEventArgs e)
        {
            if (evidenceFileControl_Trs.GetFileCount() == 0)
            {
                button_SendDoc.Enabled = false;
                button_Cancel.Select();
            }
        }
    }
}
