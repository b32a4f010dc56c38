/*
 * Hosts MainFormControl on a bare Form and runs the Arbitration tab against the local evidence
 * hub. The constructor downloads the hub's settings into the data root, creates a temp spool
 * folder and properties file, and starts a timer that answers dialogs. It also wires the validated
 * events to hand out guids a1, a2 and so on, and the ready events to keep the host open. Before
 * calling Lookup, tests register per-type actions in answers. AnswerDialogs records each dialog in
 * dialogs, then runs the registered action or closes the form. Lookup types the case reference,
 * clicks Select Evidence and optionally a send button, then reads 1001_a<guidNo>.xml if it exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvidenceHubStandIn;
using FenteRa.SeldaNor.Controls;
using FenteRa.SeldaNor.Controls.Model;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.OpenKit.NoOp;
using FenteRa.SeldaNor.DortaRen.WebServiceWrapper;
using Xunit;
using Timer = System.Windows.Forms.Timer;
using static FenteRa.SeldaNor.Tests.WinFormsUi;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// The Arbitration tab of MainFormControl on a plain host form against the evidence hub
    /// stand-in: case lookup, evidence choice and send. A timer answers the dialogs it opens.
    /// </summary>
    [Collection("WinForms")]
    public class ControlsArbTests : IDisposable
    {
        private readonly string dir;
        private readonly string spool;
        private readonly Timer timer = new Timer { Interval = 50 };
        /// <summary>
        /// Forms whose answer is still running. An answer runs inside the tick and can block in a
        /// nested modal dialog, and this set stops a nested tick from answering the same form
        /// again.
        /// </summary>
        private readonly HashSet<Form> answering = new HashSet<Form>();
        private readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// Keyed by the exact runtime type; a form whose type has no entry is closed.
        /// </summary>
        private readonly Dictionary<Type, Action<Form>> answers = new Dictionary<Type, Action<Form>>();
        private readonly Form host = new Form();
        private readonly MainFormControl control;
        /// <summary>
        /// Counts validated documents; Lookup reads the file for its current value, so 0 means
        /// nothing has been sent yet.
        /// </summary>
        private int guidNo;

        public ControlsArbTests()
        {
            EvidenceHub.Start();
            var config = new AFConfigSettings(null);
            // The hub's current evidence types (the shipped or an older download may lack the TRS ones).
            AFSettingsManager downloaded;
            // The empty user name only serves to turn the password string into a SecurePassword;
            // the call gets a no-op OpenKit action.
            new SettingsService("afuser", new NetworkCredential(string.Empty, "Secret#1").SecurePassword, "1001")
                .CallWebService(out downloaded, new NoOpOpenKit().CreateSession().EnterAction("test"));
            Directory.CreateDirectory(config.DataRootFolder);
            // The control then loads the evidence types this hub serves.
            AFSettingsManager.WriteAFSettingsToXml(downloaded, config.DataRootFolder);
            dir = Path.Combine(Path.GetTempPath(), "h10arb_" + Guid.NewGuid().ToString("N"));
            // Ends with a separator because Lookup appends file names by concatenation.
            spool = Path.Combine(dir, "spool") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(spool);
            string props = Path.Combine(dir, "seldanor.properties");
            File.WriteAllText(props, "COCODE=1001\nUSERID=afuser\nPASSWORD=Secret#1\nPROXYMODE=NONE\n");

            control = new MainFormControl { PathToPropertiesFile = props, DocumentMetaDataPath = spool, FormTitlePrefix = "Test - " };
            // Each validated document takes the next guid; the first send gets "a1" and writes
            // 1001_a1.xml.
            control.OlfDocumentValidated += (s, e) => control.MetaDataGuid = "a" + (++guidNo);
            control.TrsDocumentValidated += (s, e) => control.MetaDataGuid = "a" + (++guidNo);
            // Keeps the host open after a send so the tests can still inspect the control.
            control.OlfDocumentReady += (s, e) => e.CloseApplication = false;
            control.TrsDocumentReady += (s, e) => e.CloseApplication = false;
            host.Controls.Add(control);
            host.Show();
            Pump();
            control.SendDocumentEnabled = true;
            Find<RadioButton>(control, "radioButton_Arbitration").Checked = true;
            timer.Tick += AnswerDialogs;
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            host.Dispose();
            Directory.Delete(dir, true);
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != host && f.Visible && !answering.Contains(f)).ToList())
            {
                answering.Add(form);
                // An alert is recorded by its caption.
                dialogs.Add(answers.ContainsKey(form.GetType()) || form is NoCasesFoundForm ? form.GetType().Name : form.Text);
                Action<Form> answer;
                if (answers.TryGetValue(form.GetType(), out answer))
                {
                    // Runs synchronously inside the tick; a modal dialog opened here holds this
                    // loop until it closes.
                    answer(form);
                }
                else
                {
                    form.Close();
                }
                // Removing the form lets one that stays open after its answer be answered again on
                // a later tick.
                answering.Remove(form);
            }
        }

        private void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
            Pump();
        }

        private AFDocumentMetaData Lookup(string caseRef, string button = "button_SendDoc")
        {
            Find<TextBox>(control, "textBox_ClaimOrDocket").Text = caseRef;
            Click(control, "button_SelectEvidence");
            // Null means no send click: either the dialog chain sends on its own (TRS) or nothing
            // should be sent.
            if (button != null)
            {
                Click(control, button);
            }
            string file = spool + "1001_a" + guidNo + ".xml";
            // Null when no file exists for the current guid; with guidNo still 0, 1001_a0.xml is
            // never written.
            return File.Exists(file) ? AFDocumentMetaData.ReadDocumentMetaDataFromXml(file) : null;
        }

        private void PickOlfCase(string docket)
        {
            answers[typeof(ArbMatchingCasesForm)] = f =>
            {
                foreach (OlfArbitrationCase c in ((ArbMatchingCasesForm)f).OlfArbitrationCases)
                {
                    // Selects exactly the case with the given docket and clears every other case.
                    c.Selected = c.DocketNumber == docket;
                }
                f.AcceptButton.PerformClick();
            };
        }

        private void PickOlfCaseAndAllDeclaredEvidenceBut9002()
        {
            PickOlfCase("A-26000101");
            answers[typeof(SelectDeclaredEvidenceForm)] = f =>
            {
                var list = Find<CheckedListBox>(f, "checkedListBox_DeclEvidence");
                var items = ((SelectDeclaredEvidenceForm)f).DeclaredEvidenceItems;
                for (int i = 0; i < items.Count; i++)
                {
                    // Checks by index, so this relies on the list showing items in
                    // DeclaredEvidenceItems order.
                    list.SetItemChecked(i, items[i].DeclaredEvidenceId != 9002);
                }
                f.AcceptButton.PerformClick();
            };
        }

        private void AcceptTrsCase(string choiceButton)
        {
            // Accepts whatever the matching-cases form offers without changing the selection.
            answers[typeof(ArbMatchingCasesForm)] = f => f.AcceptButton.PerformClick();
            answers[typeof(TrsDialogResultForm)] = f => Find<Button>(f, choiceButton).PerformClick();
        }

        [Fact]
        public void OlfSendWritesDeclaredEvidenceOfPickedCaseAndMarksItPending()
        {
            PickOlfCaseAndAllDeclaredEvidenceBut9002();

            AFDocumentMetaData meta = Lookup("CLM-1001-A", "button_OlfSendDoc");

            Assert.Equal(new[] { "ArbMatchingCasesForm", "SelectDeclaredEvidenceForm" }, dialogs);
            Assert.Equal(ApplicationSubDomain.LEGACY, meta.AppSubDomain);
            Assert.Equal("A-26000101", meta.DocketNumber);
            Assert.Equal("CLM-1001-A", meta.ClaimNumber);
            Assert.Equal("1", meta.PartyNumber);
            Assert.Equal(new[] { "9001", "9003" }, meta.EvidenceItems.Select(o => o.EvidenceItemId));
            // Marked pending ("Yes" when another test has transmitted it already); the unpicked item is not.
            Assert.NotEqual("No", EvidenceHub.EvidenceStatus("A-26000101", "9001"));
            Assert.Equal("No", EvidenceHub.EvidenceStatus("A-26000101", "9002"));
            Assert.Equal("A-26000101", control.UserSettings.PrevCaseReference);
        }

        [Fact]
        public void RemovingTheLastOfTwoDeclaredItemsLeavesTheFirst()
        {
            PickOlfCaseAndAllDeclaredEvidenceBut9002();
            // Selects the declared evidence without sending it, so the grid keeps both picked
            // items, 9001 and 9003.
            Lookup("CLM-1001-A", null);
            var grid = Find<DataGridView>(control, "GridView_DeclEvidence");
            Assert.Equal(2, grid.Rows.Count);

            // Makes the second row current, then raises the link label's click through the
            // protected OnClick.
            grid.CurrentCell = grid[0, 1];
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<LinkLabel>(control, "linkLabel_RemoveDeclEvidence"), new object[] { EventArgs.Empty });
            Pump();

            Assert.Equal(9001, ((DeclaredEvidenceItem)grid.Rows.Cast<DataGridViewRow>().Single().DataBoundItem).DeclaredEvidenceId);
        }

        [Fact]
        public void HostHandlingDeclaredEvidenceFoundSkipsTheControlsDialog()
        {
            PickOlfCase("A-26000103");
            // Setting Handled makes the control skip SelectDeclaredEvidenceForm, so only the
            // matching-cases dialog is recorded, and the first item, with OrderId 1, is the one
            // sent.
            control.DeclaredEvidenceFound += (s, e) =>
            {
                Assert.Equal("A-26000103", e.SelectedOlfCase.DocketNumber);
                e.EvidenceItems[0].Selected = true;
                e.EvidenceItems[0].OrderId = 1;
                e.Handled = true;
            };

            AFDocumentMetaData meta = Lookup("A-26000103", "button_OlfSendDoc");

            Assert.Equal(new[] { "ArbMatchingCasesForm" }, dialogs);
            Assert.Equal(new[] { "9021" }, meta.EvidenceItems.Select(o => o.EvidenceItemId));
        }

        [Fact]
        public void TrsPredefinedSendWritesCaseAndPredefinedItem()
        {
            AcceptTrsCase("button_UsePredefined");
            answers[typeof(SelectPredefinedEvidenceForm)] = f =>
            {
                var list = Find<ListBox>(f, "listBox_PredefEvidence");
                // Picks the predefined item by Id; the metadata must then carry that Id with type
                // TO.
                list.SelectedItem = list.Items.Cast<PredefinedEvidenceItem>().First(o => o.Id == 8102);
                f.AcceptButton.PerformClick();
            };

            AFDocumentMetaData meta = Lookup("TRS-500123", null);

            Assert.Equal(new[] { "ArbMatchingCasesForm", "TrsDialogResultForm", "SelectPredefinedEvidenceForm" }, dialogs);
            Assert.Equal(ApplicationSubDomain.TRS, meta.AppSubDomain);
            Assert.Equal("TRS-500123", meta.TrsCaseId);
            Assert.Equal("CLM-1001-T", meta.ClaimNumber);
            Assert.Equal(71, meta.PartyId);
            Assert.Equal(7101, meta.CasePartyId);
            Assert.Equal("8102", meta.EvidenceItems.Single().EvidenceItemId);
            Assert.Equal("TO", meta.EvidenceItems.Single().DocumentType);
            // After a TRS send, the control's arbitration case reference is empty.
            Assert.Equal(string.Empty, control.ArbCaseRef);
        }

        [Fact]
        public void TrsNewEvidenceSendWritesChosenTypesWithDescription()
        {
            AcceptTrsCase("button_CreateNew");
            answers[typeof(SelectEvidenceForm)] = f =>
            {
                var list = Find<CheckedListBox>(f, "checkedListBox_EvidenceTypes");
                var types = list.Items.Cast<EvidenceType>().ToList();
                list.SetItemChecked(types.FindIndex(o => o.Code == "TO"), true);
                EvidenceType other = types.First(o => o.Code == "OT");
                list.SetItemChecked(types.IndexOf(other), true);
                // "Other" without a description is refused with the product's alert.
                Find<Button>(f, "button_SendDoc").PerformClick();
                var descr = Find<TextBox>(f, "gentb_" + other.Id);
                descr.Text = "Winch fee";
                // The description is taken when the box loses focus.
                typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(descr, new object[] { EventArgs.Empty });
                Find<Button>(f, "button_SendDoc").PerformClick();
            };
            // A timer does not tick inside its own tick: a second one answers the alert.
            var alertTimer = new Timer { Interval = 50 };
            alertTimer.Tick += AnswerDialogs;
            alertTimer.Start();

            AFDocumentMetaData meta = Lookup("TRS-500123", null);
            // Disposing stops the extra timer once the lookup has returned.
            alertTimer.Dispose();

            // The alert caption carries the "Test - " FormTitlePrefix given to the control.
            Assert.Equal(new[] { "ArbMatchingCasesForm", "TrsDialogResultForm", "SelectEvidenceForm", "Test - Evidence Description Error" }, dialogs);
            Assert.Equal("TRS-500123", meta.TrsCaseId);
            Assert.Equal(new[] { "TO", "OT" }, meta.EvidenceItems.Select(o => o.DocumentType));
            Assert.Equal(new[] { null, "Winch fee" }, meta.EvidenceItems.Select(o => o.EvidenceDescription));
        }

        [Fact]
        public void ClickBesideTheEvidenceTypesKeepsTheCheckAndItsDescriptionTogether()
        {
            AcceptTrsCase("button_CreateNew");
            bool isChecked = false;
            int boxes = 0;
            answers[typeof(SelectEvidenceForm)] = f =>
            {
                var list = Find<CheckedListBox>(f, "checkedListBox_EvidenceTypes");
                list.SelectedIndex = 0;
                // a click in the empty part of the list, below and right of the items
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, list.Width - 20, list.Height - 10, 0) });
                // Read inside the answer, because the cancel below closes the form and removes the
                // boxes.
                isChecked = list.GetItemChecked(0);
                boxes = f.Controls.Find("gentb_" + ((EvidenceType)list.Items[0]).Id, true).Length;
                // closing unchecks every checked item and removes its description box
                Find<Button>(f, "button_Cancel").PerformClick();
            };

            // The cancel sends nothing, so guidNo stays 0 and no metadata file is found.
            Assert.Null(Lookup("TRS-500123", null));
            Assert.Equal(new[] { "ArbMatchingCasesForm", "TrsDialogResultForm", "SelectEvidenceForm" }, dialogs);
            Assert.True(isChecked);
            // Exactly one description box belongs to the item that stayed checked.
            Assert.Equal(1, boxes);
        }

        [Fact]
        public void NoCaseFoundOffersTheTrsCreateCaseLinkAndSendsNothing()
        {
            string link = null;
            answers[typeof(NoCasesFoundForm)] = f =>
            {
                // LinkData of the first link holds the create-case address.
                link = (string)Find<LinkLabel>(f, "linkLabel_CreateCase").Links[0].LinkData;
                f.AcceptButton.PerformClick();
            };

            Assert.Null(Lookup("NO-SUCH-CLAIM", null));

            Assert.Equal(new[] { "NoCasesFoundForm" }, dialogs);
            // The address is built on the hub's own port.
            Assert.Equal("http://127.0.0.1:" + EvidenceHub.Port + "/trs/createCase", link);
            Assert.Empty(Directory.GetFiles(spool));
            // After a lookup finds no case, Select Evidence is enabled again, so a new lookup can
            // be made.
            Assert.True(Find<Button>(control, "button_SelectEvidence").Enabled);
        }
    }
}
