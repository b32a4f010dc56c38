/*
 * Handles the main control's menu items, domain radio buttons and send actions for the
 * subrogation, arbitration (OLF) and TRS paths. Each send path fills an AFDocumentMetaData and
 * raises a "validated" event, then a "ready" event. Handlers of the ready event can set
 * CancelSend, ApplicationType and CloseApplication. Only when the send is not cancelled is the
 * metadata written to an XML file named from the cocode and MetaDataGuid, DocumentSent called and
 * user settings saved. Before deciding, the subrogation path looks up matching cases through a web
 * service inside an OpenKit session and may show a case-selection or network-timeout dialog. Each
 * path ends by raising a processing-end event that reports whether the send was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.OpenKit;
using FenteRa.SeldaNor.DortaRen.WebServiceWrapper;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Properties;
using Dynatrace.OpenKit.API;

namespace FenteRa.SeldaNor.Controls;

public partial class MainFormControl : UserControl
{
    private void menuItem_OlfSelectMultiple_Click(object sender, EventArgs e)
    {
        log.Trace("menuItem_OlfSelectMultiple_Click event fired");
        // FirstOrDefault gives null when no arbitration case is selected, and that null is passed
        // on to selectDeclEvidence unchanged.
        var arbCase = arbMatchingCasesForm.OlfArbitrationCases.FirstOrDefault(o => o.Selected);
        selectDeclEvidence(arbCase);
    }

    private void menuItem_Options_Click(object sender, EventArgs e)
    {
        log.Trace("menuItem_Options_Click event fired");
        SetStatusBarLeftText("Displaying SeldaNor Options Dialog ...");
        // The dialog is placed at the control's screen location and owned by the parent form. The
        // status text is set before it opens and reset to ready after it closes.
        optionsForm.Location = GetLocationOnScreen();
        optionsForm.ShowDialog(FindForm());
        StatusBarReady();
    }

    private void menuItem_About_Click(object sender, EventArgs e)
    {
        // The status bar is touched only while SendDocumentEnabled is true, so opening About while
        // sending is disabled leaves the current status text alone.
        if (SendDocumentEnabled) SetStatusBarLeftText("Displaying AboutBox Dialog ...");
        AboutBox.Location = GetLocationOnScreen();
        AboutBox.ShowDialog(FindForm());
        if (SendDocumentEnabled) StatusBarReady();
    }

    private void menuItem_Exit_Click(object sender, EventArgs e)
    {
        closeForm();
    }

    private void radioButton_ESubro_CheckedChanged(object sender, EventArgs e)
    {
        var radioButton = (RadioButton)sender;
        // CheckedChanged fires for both the checked and the unchecked button, so only the newly
        // checked one does the switch.
        if (radioButton.Checked)
        {
            log.Info("radioButton_ESubro_CheckedChanged event fired - checked");

            // Shows the subrogation tab, swaps both tool tips to their subrogation variants,
            // clears the arbitration claim/docket box and enables the select-multiple menu before
            // raising DomainChanged with SUBROGATION.
            hiddenTabs_Application.SelectedTab = tabPage_Esubro;
            toolTip_Main.SetToolTip(radioButton_Arbitration,
                Resources.ToolTip_RadioButton_Olf1);
            toolTip_Main.SetToolTip(radioButton_ESubro,
                Resources.ToolTip_RadioButton_Subro1);
            textBox_ClaimOrDocket.Text = string.Empty;
            textBox_ClaimNumber.Select();
            SubroSelectMultipleMenu();
            SetSubroFormComponents();

            DomainChanged(this, new DomainChangedEventArgs
            {
                Domain = ApplicationDomain.SUBROGATION
            });
            StatusBarReady();
        }
    }

    private void radioButton_Arbitration_CheckedChanged(object sender, EventArgs e)
    {
        var radioButton = (RadioButton)sender;
        // Mirrors the subrogation handler: the subrogation tab is cleared and its select-multiple
        // menu disabled before DomainChanged reports ARBITRATION.
        if (radioButton.Checked)
        {
            log.Info("radioButton_Arbitration_CheckedChanged event fired - checked");

            hiddenTabs_Application.SelectedTab = tabPage_Olf;
            toolTip_Main.SetToolTip(radioButton_Arbitration,
                Resources.ToolTip_RadioButton_Olf2);
            toolTip_Main.SetToolTip(radioButton_ESubro,
                Resources.ToolTip_RadioButton_Subro2);
            ClearSubroTabPage();
            SubroSelectMultipleMenu(false);

            textBox_ClaimOrDocket.Select();
            // These are the same arguments button_OlfSendDoc_Click passes after a send that was
            // not cancelled.
            SetOlfFormComponents(true, false);

            DomainChanged(this, new DomainChangedEventArgs
            {
                Domain = ApplicationDomain.ARBITRATION
            });
            StatusBarReady();
        }
    }

    private void comboBox_SubroEvidenceType_SelectionChangeCommitted(object sender, EventArgs e)
    {
        log.Trace("comboBox_SubroEvidenceType_SelectionChangeCommitted event fired");
        // The cast uses as, so the combo box items are expected to be AFDocumentType instances.
        var selectedAFDocType = comboBox_SubroEvidenceType.SelectedItem as AFDocumentType;
        // Replaces any earlier selection with exactly one item (Id 1), built from the chosen
        // document type and the description text as it stands when the selection is committed.
        selectEvidTypesForm.SelectedEvidenceItems.Clear();
        selectEvidTypesForm.SelectedEvidenceItems.Add(new EvidenceItem
        {
            Name = selectedAFDocType.DocumentDescription,
            Code = selectedAFDocType.DocumentType,
            Id = 1,
            Description = textBox_SubroEvidenceDescr.Text
        });
    }

    private void button_SubroSendDoc_Click(object sender, EventArgs e)
    {
        log.Info("button_SubroSendDoc_Click event fired");
        // Created before the try block so the finally block can read CancelSend even when
        // validation fails or an exception is thrown before any ready handler runs.
        var docReadyEventArgs = new DocumentReadyEventArgs();
        // Subrogation controls are disabled for the whole send. The finally block always
        // re-enables them and raises SubroDocumentProcessingEnd, whichever branch was taken.
        SetSubroFormComponents(false);
        try
        {
            var metaData = new AFDocumentMetaData();
            docReadyEventArgs.DocumentMetaData = metaData;
            metaData.Cocode = configSettings.Cocode;
            metaData.AppDomain = ApplicationDomain.SUBROGATION;
            metaData.AppSubDomain = ApplicationSubDomain.LEGACY;

            //  Validate required items before changes.
            if (validateSubroRequiredItems())
            {
                // Raised only after the claim number, evidence type and evidence description
                // checks have all passed, in that order.
                SubroDocumentValidated(this, new SubroDocumentValidatedEventArgs());

                metaData.ViewableByOtherParties = checkBox_Viewable.Checked;
                metaData.SetEvidenceItems(selectEvidTypesForm.SelectedEvidenceItems.ToList());
                var subroClaimNum = textBox_ClaimNumber.Text.Trim();
                metaData.ClaimNumber = subroClaimNum;
                metaData.Guid = MetaDataGuid;

                var filePrefix = FileUtil.GetBaseFileName(configSettings.Cocode, MetaDataGuid);
                // DocumentMetaDataPath is joined to the base name by plain string concatenation,
                // so it has to end with a directory separator for the file to land inside that
                // folder.
                var metaDataFileName = DocumentMetaDataPath + filePrefix + ".xml";

                List<SubroCase> matchingCases;
                // The OpenKit session and action wrap the case lookup. The action receives the
                // user identity values first and is passed to the service call. If an exception
                // escapes, LeaveAction and End are skipped, but the using blocks still dispose the
                // action and session.
                using (var session = openKit.CreateSession())
                {
                    using (var actionRoot = session.EnterAction(AfOpenKitConstants.ACTION_SUBRO_CASE_LOOKUP))
                    {
                        actionRoot.ReportValue(AfOpenKitConstants.COCODE, AfOpenKitData.Instance.Cocode);
                        actionRoot.ReportValue(AfOpenKitConstants.USERNAME, AfOpenKitData.Instance.UserName);
                        actionRoot.ReportValue(AfOpenKitConstants.COMPUTERNAME, AfOpenKitData.Instance.ComputerName);
                        actionRoot.ReportValue(AfOpenKitConstants.AF_USERNAME, AfOpenKitData.Instance.AFUserName);
                        var subroMatchingCasesService = new SubroMatchingCasesService(configSettings.UserId,
                            configSettings.Password, configSettings.Cocode, subroClaimNum, userSettings);
                        SetStatusBarLeftText("Checking Server for Matching Cases ...");
                        // matchingCases is only meaningful when the status is SUCCESS. Other branches
                        // must not read it.
                        var serviceResult = subroMatchingCasesService.CallWebService(out matchingCases, actionRoot);
                        if (serviceResult.Status == StatusType.SUCCESS)
                        {
                            // on OK condition matchingCases data will be available.
                            subroMatchingCasesForm.SubrogationCases.Clear();
                            // The dialog's list is refilled from the lookup result, so the dialog
                            // and the later SetCaseAssociations call both work on this same list.
                            foreach (var subroCase in matchingCases) subroMatchingCasesForm.SubrogationCases.Add(subroCase);
                            var subroMatchingCasesCount = subroMatchingCasesForm.SubrogationCases.Count;
                            // Null when the list is empty or every case is a demander.
                            var nonDemanderCase = matchingCases.FirstOrDefault(o => o.IsDemander() == false);

                            // The dialog is shown for zero cases with the no-case alert on, one
                            // case with the one-case alert on, more than one case, or any
                            // non-demander case. Example: a single demander case with the one-case
                            // alert off skips the dialog, but the same case as a non-demander
                            // shows it.
                            if ((SubroOptionAlertNoCase && subroMatchingCasesCount == 0)
                                || (SubroOptionAlertOneCase && subroMatchingCasesCount == 1)
                                || subroMatchingCasesCount > 1 || nonDemanderCase is not null)
                            {
                                SetStatusBarLeftText("Displaying Subrogation Matching Cases Dialog ...");

                                subroMatchingCasesForm.Subro_ClaimNumber = subroClaimNum;
                                subroMatchingCasesForm.AlertNoCase = SubroOptionAlertNoCase;
                                subroMatchingCasesForm.AlertOneCase = SubroOptionAlertOneCase;
                                subroMatchingCasesForm.Location = GetLocationOnScreen();
                                subroMatchingCasesForm.ShowDialog(FindForm());
                                // A cancelled dialog writes nothing and only returns focus to the
                                // claim number box.
                                if (subroMatchingCasesForm.Cancelled == false)
                                {
                                    // The link flag and case associations are taken from the
                                    // dialog after it closes, so any choices the user made there
                                    // go into the metadata.
                                    metaData.LinkToNextCase = subroMatchingCasesForm.LinkToNextCase;
                                    metaData.SetCaseAssociations(subroMatchingCasesForm.SubrogationCases.ToList());
                                    // The ready handlers run with the metadata already filled in.
                                    // ApplicationType is copied back whether or not they cancel.
                                    SubroDocumentReady(this, docReadyEventArgs);
                                    metaData.ApplicationType = docReadyEventArgs.ApplicationType;
                                    if (!docReadyEventArgs.CancelSend)
                                    {
                                        // Writing this XML file is what queues the document. As
                                        // the log line says, the service picks it up and sends it
                                        // later.
                                        AFDocumentMetaData.WriteDocumentMetaDataToXml(metaData, metaDataFileName);

                                        DocumentSent(ApplicationDomain.SUBROGATION,
                                            ApplicationSubDomain.LEGACY);
                                        SaveUserSettingsForSubro(configSettings.GetUserSettingsPath(), metaData.ClaimNumber);
                                        log.Info(
                                            "Document queued for processing/sending , "
                                            + "the SeldaNor Service will send document shortly.");
                                        ClearSubroTabPage();
                                        if (docReadyEventArgs.CloseApplication) closeForm();
                                    }
                                }
                                else
                                {
                                    textBox_ClaimNumber.Select();
                                }
                            }
                            else
                            {
                                // Only counts of 0 or 1 reach this branch, because more than one
                                // case always shows the dialog. A single case is marked selected
                                // and not linked to the next case. With no case, LinkToNextCase is
                                // set to true.
                                if (subroMatchingCasesCount == 1)
                                {
                                    subroMatchingCasesForm.SubrogationCases[0].Selected = true;
                                    metaData.LinkToNextCase = false;
                                }
                                else if (subroMatchingCasesCount == 0)
                                {
                                    metaData.LinkToNextCase = true;
                                }

                                metaData.SetCaseAssociations(subroMatchingCasesForm.SubrogationCases.ToList());
                                SubroDocumentReady(this, docReadyEventArgs);
                                metaData.ApplicationType = docReadyEventArgs.ApplicationType;
                                if (!docReadyEventArgs.CancelSend)
                                {
                                    AFDocumentMetaData.WriteDocumentMetaDataToXml(metaData, metaDataFileName);

                                    DocumentSent(ApplicationDomain.SUBROGATION, ApplicationSubDomain.LEGACY);
                                    SaveUserSettingsForSubro(configSettings.GetUserSettingsPath(), metaData.ClaimNumber);
                                    log.Info(
                                        "Document queued for processing/sending , "
                                        + "the SeldaNor Service will send document shortly.");
                                    ClearSubroTabPage();
                                    if (docReadyEventArgs.CloseApplication) closeForm();
                                }
                            }
                        }
                        else
                        {
                            // The combined mask holds both flags, so HasFlag is true when the
                            // error is TIMEOUT, NETWORK or a value whose bits fall
                            // within those two. This also includes a zero-valued error type. Any
                            // other error shows the communication alert and nothing is written.
                            if ((WebServiceErrorTypes.TIMEOUT | WebServiceErrorTypes.NETWORK)
                                .HasFlag(serviceResult.WebServiceError))
                            {
                                // Set before the dialog so that, if the user goes ahead, the
                                // written metadata records that case associations could not be
                                // obtained. No associations are set on this path.
                                metaData.UnableToObtainAssociatedCases = true;

                                SetStatusBarLeftText("Displaying Network Timeout Dialog ...");

                                subroNetworkTimeoutForm.Location = GetLocationOnScreen();
                                subroNetworkTimeoutForm.ShowDialog(FindForm());
                                // Continuing here means the user chose to send without the case
                                // lookup. Closing the dialog as cancelled writes nothing.
                                if (subroNetworkTimeoutForm.Cancelled == false)
                                {
                                    SubroDocumentReady(this, docReadyEventArgs);
                                    metaData.ApplicationType = docReadyEventArgs.ApplicationType;
                                    if (!docReadyEventArgs.CancelSend)
                                    {
                                        AFDocumentMetaData.WriteDocumentMetaDataToXml(metaData, metaDataFileName);

                                        DocumentSent(ApplicationDomain.SUBROGATION,
                                            ApplicationSubDomain.LEGACY);
                                        SaveUserSettingsForSubro(configSettings.GetUserSettingsPath(), metaData.ClaimNumber);
                                        log.Info(
                                            "Document queued for processing/sending , "
                                            + "the SeldaNor Service will send document shortly.");
                                        ClearSubroTabPage();
                                        if (docReadyEventArgs.CloseApplication) closeForm();
                                    }
                                }
                            }
                            else
                            {
                                // Any other error type only shows the service's error message, so
                                // no metadata file is written for it.
                                WinformUtil.ShowAlertMessageBox(
                                    GetFormTitle("Communication Error"), serviceResult.ErrorMessage);
                            }

                            // Reached after either error branch, including after a timeout send
                            // the user confirmed.
                            textBox_ClaimNumber.Select();
                        }

                        actionRoot.LeaveAction();
                    }

                    session.End();
                }
            }
        }
        catch (Exception exc)
        {
            // Logged with the exception and shown as a generic processing alert. The finally block
            // still restores the controls and raises the end event.
            log.Error("Unexpected exception during subroSendDoc Click", exc);
            WinformUtil.ShowSendDocAlert(GetFormTitle("Document Processing Error"));
            textBox_ClaimNumber.Select();
        }
        finally
        {
            SetSubroFormComponents();
            SubroDocumentProcessingEnd(this, new DocumentProcessingEndEventArgs
            {
                SendCancelled = docReadyEventArgs.CancelSend
            });
        }
    }

    /// <summary>
    /// Stops at the first item whose description check fails and returns false. An empty list
    /// returns true.
    /// </summary>
    private bool isEvidenceDescriptionValid(List<EvidenceItem> selectedItems)
    {
        var isValid = true;
        foreach (var evidenceItem in selectedItems)
            if (evidenceItem.isDescriptionValid() == false)
            {
                isValid = false;
                break;
            }

        return isValid;
    }

    /// <summary>
    /// Same rule as the EvidenceItem overload, applied to declared evidence items.
    /// </summary>
    private bool isEvidenceDescriptionValid(List<DeclaredEvidenceItem> selectedItems)
    {
        var isValid = true;
        foreach (var declaredEvidenceItem in selectedItems)
            if (declaredEvidenceItem.IsDescriptionValid() == false)
            {
                isValid = false;
                break;
            }

        return isValid;
    }

    private bool validateSubroRequiredItems()
    {
        // The checks short-circuit, so once one fails the later ones do not run.
        var retVal = TextBox_ClaimNumber_Validate();
        if (retVal) retVal = selectSubroEvidenceType_Validate();
        if (retVal) retVal = textBox_SubroEvidenceDescr_Validate();
        return retVal;
    }

    private bool selectSubroEvidenceType_Validate()
    {
        var isValid = true;
        // An empty selection shows an alert and moves focus to whichever subrogation evidence
        // panel is visible, the single combo box first. If neither panel is visible, focus stays
        // where it is.
        if (selectEvidTypesForm.SelectedEvidenceItems.Count == 0)
        {
            //  error - Form info
            WinformUtil.ShowAlertMessageBox(GetFormTitle("No Evidence Specified"),
                "At least one evidence type must be specified.");
            if (panel_SubroEvidenceSingle.Visible)
                comboBox_SubroEvidenceType.Select();
            else if (panel_SubroEvidenceMultiple.Visible) GridView_SubroEvidence.Select();
            isValid = false;
        }

        return isValid;
    }

    private void button_SubroCancel_Click(object sender, EventArgs e)
    {
        closeForm();
    }

    private void button_SubroUsePriorClaim_Click(object sender, EventArgs e)
    {
        log.Debug("button_SubroUsePriorClaim_Click event fired");

        usePriorClaimSubro();
    }

    private void button_SubroSelectMultiple_Click(object sender, EventArgs e)
    {
        log.Debug("button_SubroSelectMultiple_Click event fired");

        subroSelectMultiple();
    }

    private void button_OlfSendDoc_Click(object sender, EventArgs e)
    {
        log.Info("button_OlfSendDoc_Click event fired");
        // Unlike the subrogation send there is no try/finally here. The controls are restored, and
        // OlfDocumentProcessingEnd raised, only when the method runs through to its end.
        SetOlfFormComponents(false, false);

        var docReadyEventArgs = new DocumentReadyEventArgs();
        var metaData = new AFDocumentMetaData();
        docReadyEventArgs.DocumentMetaData = metaData;
        metaData.Cocode = configSettings.Cocode;
        metaData.AppDomain = ApplicationDomain.ARBITRATION;
        metaData.AppSubDomain = ApplicationSubDomain.LEGACY;

        //  Validate required items before changes.
        if (validateOlfRequiredItems())
        {
            OlfDocumentValidated(this, new OlfDocumentValidatedEventArgs());

            // The selected case may be null. In that case the docket, claim and party numbers
            // below all become empty strings.
            var arbMatchingCase =
                arbMatchingCasesForm.OlfArbitrationCases.FirstOrDefault(o => o.Selected);

            metaData.DocketNumber = arbMatchingCase?.DocketNumber ?? string.Empty;
            metaData.ClaimNumber = arbMatchingCase?.YourClaimNumber ?? string.Empty;
            metaData.PartyNumber = arbMatchingCase?.YourPartyNumber ?? string.Empty;
            metaData.LinkToNextCase = false;
            // Only the selected declared items go into the metadata, ordered by OrderId. The same
            // list is passed to MarkEvidencePending after the file is written.
            var declaredItems = selectDeclaredEvidForm.DeclaredEvidenceItems
                .Where(o => o.Selected).OrderBy(o => o.OrderId).ToList();
            metaData.SetEvidenceItems(declaredItems);
            // Arbitration metadata carries no case associations, lookup-failure flag or viewable
            // flag, so each is set explicitly to null.
            metaData.SetCaseAssociations(null);
            metaData.UnableToObtainAssociatedCases = null;
            metaData.ViewableByOtherParties = null;
            metaData.Guid = MetaDataGuid;

            var filePrefix = FileUtil.GetBaseFileName(configSettings.Cocode, MetaDataGuid);
            var metaDataFileName = DocumentMetaDataPath + filePrefix + ".xml";

            // As in the subrogation path, ready handlers can cancel the send or request closing,
            // and ApplicationType is copied back in every case.
            OlfDocumentReady(this, docReadyEventArgs);
            metaData.ApplicationType = docReadyEventArgs.ApplicationType;
            if (!docReadyEventArgs.CancelSend)
            {
                // write meta data.
                AFDocumentMetaData.WriteDocumentMetaDataToXml(metaData, metaDataFileName);

                DocumentSent(ApplicationDomain.ARBITRATION, ApplicationSubDomain.LEGACY);
                // These calls take the docket from the metadata above, so a missing case gives an
                // empty docket. They run after the file has been written.
                SaveUserSettingsForArb(configSettings.GetUserSettingsPath(), metaData.DocketNumber);
                MarkEvidencePending(declaredItems, metaData.DocketNumber);
                log.Info(
                    "Document queued for processing/sending , "
                    + "the SeldaNor Service will send document shortly.");
                // The claim/docket box is cleared only after a completed send. A cancelled send
                // keeps its text.
                textBox_ClaimOrDocket.Text = string.Empty;
                if (docReadyEventArgs.CloseApplication) closeForm();
            }

            // The second argument is CancelSend. This means a cancelled send restores the controls
            // the same way as a validation failure, which passes true.
            SetOlfFormComponents(true, docReadyEventArgs.CancelSend);
        }
        else
        {
            SetOlfFormComponents(true, true);
        }

        OlfDocumentProcessingEnd(this, new DocumentProcessingEndEventArgs
        {
            SendCancelled = docReadyEventArgs.CancelSend
        });
    }

    private void setFocusOnFail()
    {
        // Focus goes to the description box when the single-item panel is visible, otherwise to
        // the grid when the multiple-item panel is visible.
        if (panel_DeclEvidenceSingle.Visible)
            textBox_DeclEvidenceDescr.Select();
        else if (panel_DeclEvidenceMultiple.Visible) GridView_DeclEvidence.Select();
    }

    /// <summary>
    ///     Mark the Evidence Uploaded Documents having a pending status.
    /// </summary>
    /// <param name="declEvidItems"></param>
    /// <param name="docketNumber"></param>
    public void MarkEvidencePending(List<DeclaredEvidenceItem> declEvidItems, string docketNumber)
    {
        // Calls EvidenceUploadPendingService inside its own OpenKit session and action, passing
        // the docket and items. Only an ERROR status produces an alert, made of a resource prefix
        // followed by the service message. It runs after the metadata file is written, so a
        // failure here does not undo the queued document.
        var selectedItemsCount = 0;

        using (var session = openKit.CreateSession())
        {
            using (var actionRoot = session.EnterAction(AfOpenKitConstants.ACTION_ARB_UPDATE_EVIDENCE_PENDING_STATUS))
            {
                actionRoot.ReportValue(AfOpenKitConstants.COCODE, AfOpenKitData.Instance.Cocode);
                actionRoot.ReportValue(AfOpenKitConstants.USERNAME, AfOpenKitData.Instance.UserName);
                actionRoot.ReportValue(AfOpenKitConstants.COMPUTERNAME, AfOpenKitData.Instance.ComputerName);
                actionRoot.ReportValue(AfOpenKitConstants.AF_USERNAME, AfOpenKitData.Instance.AFUserName);

                var evidenceUploadPendingService = new EvidenceUploadPendingService(configSettings.UserId,
                    configSettings.Password, configSettings.Cocode, docketNumber, declEvidItems);
                // The count is returned through the out parameter.
                var serviceResult = evidenceUploadPendingService.CallWebService(out selectedItemsCount, actionRoot);
                if (serviceResult.Status == StatusType.ERROR)
                {
                    var msg = Resources.ErrorMsg_WebserviceCall_EvidenceUploadPending;
                    msg += serviceResult.ErrorMessage;

                    log.Error("The EvidenceUploadPendingService failed");
                    WinformUtil.ShowAlertMessageBox(GetFormTitle("Document Status Not Updated"), msg);
                }

                actionRoot.LeaveAction();
            }

            session.End();
        }
    }

    private bool validateOlfRequiredItems()
    {
        // The declared evidence selection is checked first, and the description is checked only if
        // that passes.
        var retVal = selectDeclEvidence_Validating();
        if (retVal) retVal = textBox_DeclEvidenceDescr_Validating();
        return retVal;
    }

    private bool selectDeclEvidence_Validating()
    {
        var evidenceSpecified = true;

        // Zero selected items counts as an error only while one of the declared evidence panels is
        // visible. With both panels hidden the check passes with no items.
        var selectedItems = selectDeclaredEvidForm.DeclaredEvidenceItems.Where(o => o.Selected).ToList();
        var itemCount = selectedItems.Count;
        if (itemCount == 0 && (panel_DeclEvidenceSingle.Visible ||
                               panel_DeclEvidenceMultiple.Visible))
        {
            //  error - App Specified Error
            WinformUtil.ShowAlertMessageBox(GetFormTitle("No Evidence Specified"),
                "At least one evidence item must be specified.");
            setFocusOnFail();
            evidenceSpecified = false;
        }

        return evidenceSpecified;
    }

    private void button_OlfCancel_Click(object sender, EventArgs e)
    {
        closeForm();
    }

    private void trsSelectEvidTypesForm_TrsSendDoc(object sender, TrsSendDocumentEventArgs e)
    {
        log.Debug("trsSelectEvidTypesForm_TrsSendDoc...");

        // No validation runs in this handler. TrsDocumentValidated is raised straight away, and
        // the outcome goes back to the sender through e.DocumentSent and e.CloseApplication
        // instead of acting on the form.
        TrsDocumentValidated(this, new TrsDocumentValidatedEventArgs());

        var docReadyEventArgs = new DocumentReadyEventArgs();

        var metaData = new AFDocumentMetaData();
        docReadyEventArgs.DocumentMetaData = metaData;
        metaData.Cocode = configSettings.Cocode;
        metaData.AppDomain = ApplicationDomain.ARBITRATION;
        metaData.AppSubDomain = ApplicationSubDomain.TRS;
        metaData.Guid = MetaDataGuid;

        // specify the case number(s) so agent can be identified by webservice.
        metaData.DocketNumber = null;
        // A TRS document is tied to its case by the TRS case id. The docket number is left null.
        metaData.TrsCaseId = e.TrsCase.AFCaseId;

        //  Look for match against Your Claim Number(s) else simply employ Claim Number.
        var caseRefSearch = textBox_ClaimOrDocket.Text.Trim().ToUpper();
        // get case you are looking at.
        var claimNumber = e.TrsCase.ClaimNumberFormatted;

        // Both sides are compared in stripped form. If the trimmed, upper-cased text the user
        // typed matches any of the case's YourClaimNumber entries this way, that text becomes the
        // claim number. Otherwise the case's formatted claim number is used.
        var found = e.TrsCase.YourClaimNumber.FirstOrDefault(
            o => AFCaseUtil.StripCaseNumber(o) ==
                 AFCaseUtil.StripCaseNumber(caseRefSearch)
        );
        metaData.ClaimNumber = found != null ? caseRefSearch : claimNumber;

        metaData.PartyId = e.TrsCase.YourPartyId;
        metaData.CasePartyId = e.TrsCase.YourCasePartyId;

        // Predefined evidence takes precedence whenever it is not null. The evidence items from
        // the event are used only when it is null.
        if (e.PredefinedEvidence is not null)
            metaData.SetEvidenceItems(e.PredefinedEvidence);
        else
            metaData.SetEvidenceItems(e.EvidenceItems);

        metaData.SetCaseAssociations(null);
        metaData.UnableToObtainAssociatedCases = null;

        metaData.ViewableByOtherParties = null;

        var filePrefix = FileUtil.GetBaseFileName(configSettings.Cocode, MetaDataGuid);
        var metaDataFileName = DocumentMetaDataPath + filePrefix + ".xml";

        TrsDocumentReady(this, docReadyEventArgs);
        metaData.ApplicationType = docReadyEventArgs.ApplicationType;
        // Reset before the check so the sender sees true only after the metadata file has been
        // written and DocumentSent called.
        e.DocumentSent = false;
        if (!docReadyEventArgs.CancelSend)
        {
            AFDocumentMetaData.WriteDocumentMetaDataToXml(metaData, metaDataFileName);
            DocumentSent(ApplicationDomain.ARBITRATION, ApplicationSubDomain.TRS);

            // The user settings store the box text trimmed but not upper-cased, unlike the
            // claim-number match above. This path does not call MarkEvidencePending.
            var docketNumber = textBox_ClaimOrDocket.Text.Trim();
            SaveUserSettingsForArb(configSettings.GetUserSettingsPath(), docketNumber);
            e.DocumentSent = true;
            log.Info(
                "Document queued for processing/sending , "
                + "the SeldaNor Service will send document shortly.");
        }

        // Passed back whether or not the send was cancelled. Closing is left to the sender, not
        // done here.
        e.CloseApplication = docReadyEventArgs.CloseApplication;

        TrsDocumentProcessingEnd(this, new DocumentProcessingEndEventArgs
        {
            SendCancelled = docReadyEventArgs.CancelSend
        });
    }

    private void button_OlfUsePriorClaim_Click(object sender, EventArgs e)
    {
        log.Debug("button_OlfUsePriorClaim_Click event fired");

        usePriorClaimOlf();
    }
}
