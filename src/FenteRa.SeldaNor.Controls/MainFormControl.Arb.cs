using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.OpenKit;
using FenteRa.SeldaNor.DortaRen.WebServiceWrapper;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Properties;

namespace FenteRa.SeldaNor.Controls
{
    public partial class MainFormControl : UserControl
    {
        private const string ACTION_ARB_CASE_LOOKUP = "Arb Case Lookup";
        private const string ACTION_ARB_EVIDENCE_LOOKUP = "Arb Evidence Lookup";

        /// <summary>
        /// Looks up the arbitration (OLF/TRS) cases for the claim number, docket number or case id
        /// typed in the claim or docket box, lets the user pick one and leads on to its evidence:
        /// the declared evidence of an OLF case, the predefined or new evidence of a TRS case.
        /// </summary>
        private void performSelectEvidence()
        {
            log.Debug("performSelectEvidence(): arbitration case lookup " + ArbCaseRef);
            string caseRef = ArbCaseRef;
            // Declared evidence handling sets the form components itself; every other ending
            // restores the lookup state.
            bool olfCaseShown = false;
            bool workComplete = false;

            clearOlfTabPage();
            SetOlfFormComponents(false, false);
            try
            {
                var arbMatchingCasesService = new ArbMatchingCasesService(configSettings.UserId,
                    configSettings.Password, configSettings.Cocode, caseRef, settingsMgr);
                List<ArbitrationCase> arbCases;
                SetStatusBarLeftText("Checking Server for Matching Cases ...");
                if (!callArbWebService(arbMatchingCasesService, ACTION_ARB_CASE_LOOKUP, out arbCases))
                {
                    return;
                }

                if (arbCases.Count == 0)
                {
                    // A TRS member may open a new TRS case from the dialog's link.
                    if (arbMatchingCasesService.MemberType == MemberType.TRS)
                    {
                        trsNoCasesFoundForm.CaseReference = caseRef;
                        trsNoCasesFoundForm.SettingsMgr = settingsMgr;
                        trsNoCasesFoundForm.Location = GetLocationOnScreen();
                        trsNoCasesFoundForm.ShowDialog(FindForm());
                    }
                    else
                    {
                        WinformUtil.ShowOlfNoCasesFoundAlert(GetFormTitle("No Cases Found"), caseRef);
                    }
                    return;
                }

                SetStatusBarLeftText("Displaying Arbitration Matching Cases Dialog ...");
                arbMatchingCasesForm.CaseNumber = caseRef;
                arbMatchingCasesForm.IsCaseNumberDocket = arbMatchingCasesService.CaseRefType == CaseReferenceType.DOCKETNUM;
                arbMatchingCasesForm.InitializeArbCaseList(arbCases);
                arbMatchingCasesForm.Location = GetLocationOnScreen();
                arbMatchingCasesForm.ShowDialog(FindForm());

                // Null when the dialog was cancelled.
                ArbitrationCase arbCase = arbMatchingCasesForm.SelectedArbCase();
                if (arbCase is OlfArbitrationCase olfCase)
                {
                    olfCaseShown = selectOlfCase(olfCase);
                }
                else if (arbCase is TrsArbitrationCase trsCase)
                {
                    workComplete = selectTrsCase(trsCase);
                }
            }
            catch (Exception exc)
            {
                log.Error("Unexpected exception during arbitration case lookup", exc);
                WinformUtil.ShowAlertMessageBox(GetFormTitle("Case Lookup Error"), exc.Message);
            }
            finally
            {
                if (!olfCaseShown)
                {
                    SetOlfFormComponents(true, false);
                    textBox_ClaimOrDocket.Select();
                    StatusBarReady();
                }
            }
            // The host asked to close once the document was sent.
            if (workComplete) closeForm();
        }

        /// <summary>
        /// Gets the declared evidence of the picked OLF case and lets the host (DeclaredEvidenceFound)
        /// or the Select Declared Evidence dialog choose the items the document answers.
        /// </summary>
        /// <returns>False when the evidence lookup failed.</returns>
        private bool selectOlfCase(OlfArbitrationCase olfCase)
        {
            var declaredEvidenceService = new DeclaredEvidenceService(configSettings.UserId, configSettings.Password,
                configSettings.Cocode, olfCase.DocketNumber, olfCase.YourPartyNumber, settingsMgr);
            List<DeclaredEvidenceItem> declEvidItems;
            SetStatusBarLeftText("Checking Server for Declared Evidence ...");
            if (!callArbWebService(declaredEvidenceService, ACTION_ARB_EVIDENCE_LOOKUP, out declEvidItems))
            {
                return false;
            }

            // The case line shows the reference the user did not type: the claim number for a
            // docket search, the docket (case id) for a claim search.
            bool docketSearch = arbMatchingCasesForm.IsCaseNumberDocket;
            label_CaseNumberCaption.Text = docketSearch ? Resources.Caption_ClaimNumber : Resources.Caption_AFCaseId;
            label_ClaimOrDocket.Text = docketSearch ? olfCase.ClaimNumberFormatted : olfCase.CaseIdFormatted;
            label_Role.Text = olfCase.YourRole;

            var declEvidFoundArgs = new DeclaredEvidenceFoundEventArgs
            {
                EvidenceItems = declEvidItems,
                SelectedOlfCase = olfCase
            };
            if (declEvidItems.Count > 0)
            {
                DeclaredEvidenceFound(this, declEvidFoundArgs);
            }
            // A handler may have selected, ordered or added items; the send reads them from here.
            foreach (DeclaredEvidenceItem item in declEvidFoundArgs.EvidenceItems)
            {
                selectDeclaredEvidForm.DeclaredEvidenceItems.Add(item);
            }
            selectDeclEvidence(olfCase, !declEvidFoundArgs.Handled);
            return true;
        }

        /// <summary>
        /// Lets the host (TrsCaseFound) take the picked TRS case, else attaches the document to a
        /// predefined evidence item or to new evidence types; both dialogs send through
        /// trsSelectEvidTypesForm_TrsSendDoc.
        /// </summary>
        /// <returns>True when the document was sent and the host wants the application closed.</returns>
        private bool selectTrsCase(TrsArbitrationCase trsCase)
        {
            var trsCaseFoundArgs = new TrsCaseFoundEventArgs
            {
                TrsCase = trsCase,
                EvidenceItems = trsCase.PredefinedEvidence
            };
            TrsCaseFound(this, trsCaseFoundArgs);
            if (trsCaseFoundArgs.Handled)
            {
                return false;
            }

            // Without predefined evidence the only choice is new evidence.
            TrsDialogResult choice = TrsDialogResult.CREATENEW;
            if (trsCase.PredefinedEvidence != null && trsCase.PredefinedEvidence.Count > 0)
            {
                SetStatusBarLeftText("Displaying TRS Evidence Choice Dialog ...");
                trsDialogResultForm.Location = GetLocationOnScreen();
                trsDialogResultForm.ShowDialog(FindForm());
                choice = trsDialogResultForm.Result;
            }

            bool documentSent = false;
            bool workComplete = false;
            if (choice == TrsDialogResult.USEPREDEFINED)
            {
                SetStatusBarLeftText("Displaying TRS Predefined Evidence Dialog ...");
                trsSelectPredefTypesForm.TrsCase = trsCase;
                trsSelectPredefTypesForm.Location = GetLocationOnScreen();
                trsSelectPredefTypesForm.ShowDialog(FindForm());
                documentSent = !trsSelectPredefTypesForm.FormCancelled;
                workComplete = trsSelectPredefTypesForm.WorkComplete;
            }
            else if (choice == TrsDialogResult.CREATENEW)
            {
                SetStatusBarLeftText("Displaying TRS Evidence Types Dialog ...");
                trsSelectEvidenceTypesForm.TrsCase = trsCase;
                trsSelectEvidenceTypesForm.EvidenceTypes = settingsMgr.GetDocumentTypesByDomain(ApplicationDomain.ARBITRATION, ApplicationSubDomain.TRS);
                trsSelectEvidenceTypesForm.SendButtonText = button_OlfSendDoc.Text;
                trsSelectEvidenceTypesForm.Location = GetLocationOnScreen();
                trsSelectEvidenceTypesForm.ShowDialog(FindForm());
                documentSent = !trsSelectEvidenceTypesForm.FormCancelled;
                workComplete = trsSelectEvidenceTypesForm.WorkComplete;
            }

            if (documentSent)
            {
                textBox_ClaimOrDocket.Text = string.Empty;
            }
            return documentSent && workComplete;
        }

        /// <summary>
        /// Calls one arbitration web service inside its own OpenKit session and action; a failure is
        /// shown to the user.
        /// </summary>
        private bool callArbWebService<T>(WebServiceBase<T> service, string actionName, out T result)
        {
            ServiceResult serviceResult;
            using (var session = openKit.CreateSession())
            {
                using (var actionRoot = session.EnterAction(actionName))
                {
                    actionRoot.ReportValue(AfOpenKitConstants.COCODE, AfOpenKitData.Instance.Cocode);
                    actionRoot.ReportValue(AfOpenKitConstants.USERNAME, AfOpenKitData.Instance.UserName);
                    actionRoot.ReportValue(AfOpenKitConstants.COMPUTERNAME, AfOpenKitData.Instance.ComputerName);
                    actionRoot.ReportValue(AfOpenKitConstants.AF_USERNAME, AfOpenKitData.Instance.AFUserName);
                    serviceResult = service.CallWebService(out result, actionRoot);
                    actionRoot.LeaveAction();
                }

                session.End();
            }

            if (serviceResult.Status != StatusType.SUCCESS)
            {
                WinformUtil.ShowAlertMessageBox(GetFormTitle("Communication Error"), serviceResult.ErrorMessage);
                return false;
            }
            return true;
        }
    }
}
