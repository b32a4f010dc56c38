/*
 * Drives MainFormControl end to end inside a real WinForms form. The constructor ensures the
 * server settings file exists and clears the saved user and subrogation settings. It then writes a
 * properties file and a spool folder into a fresh temporary directory, starts a 50 ms timer and
 * opens the host. Each test goes through Send, which optionally picks evidence types, fills the
 * claim number and clicks the send button. AnswerDialogs answers the modal dialogs that follow
 * from the timer, steered by fields the test sets beforehand, such as evidenceToPick, caseToPick
 * and pressSpace. Handlers on the control count sent documents and hand out the guid that names
 * the metadata file Send reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dynatrace.OpenKit.API;
using EvidenceHubStandIn;
using FenteRa.SeldaNor.Controls;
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
    /// MainFormControl on a plain form, joined as a host (GarveRia, afprint) joins it: properties
    /// file, spool folder, the evidence hub stand-in. The dialogs it opens are answered by a timer.
    /// </summary>
    [Collection("WinForms")]
    public class ControlsSubroTests : IDisposable
    {
        private readonly string dir;
        private readonly string spool;
        private readonly string props;
        /// <summary>
        /// A WinForms timer ticks through the message loop that a modal dialog runs, so
        /// AnswerDialogs can reach dialogs that block the button click inside Send.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };
        /// <summary>
        /// Forms being handled right now; a tick that fires while PerformClick on one of them is
        /// still pumping messages skips it instead of answering it twice.
        /// </summary>
        private readonly HashSet<Form> answering = new HashSet<Form>();
        /// <summary>
        /// Titles of every dialog AnswerDialogs does not recognise, in the order they appeared; the
        /// refusal test compares them with the expected error titles.
        /// </summary>
        private readonly List<string> alerts = new List<string>();
        private Form host;
        private MainFormControl control;
        /// <summary>
        /// Descriptions to tick in SelectEvidenceTypesForm; every type not listed is unticked.
        /// </summary>
        private string[] evidenceToPick = new string[0];
        /// <summary>
        /// UniqueCaseId to select in SubroMatchingCasesForm; every case with a different id is
        /// deselected.
        /// </summary>
        private long caseToPick;
        private bool pressSpace;
        /// <summary>
        /// Exception thrown by the grid's key handling when pressSpace is set; stays null if the
        /// key press goes through.
        /// </summary>
        private Exception keyError;
        private int matchingDialogs;
        /// <summary>
        /// Counter behind the guid handed out on validation; after n validated documents the last
        /// guid is "g" + n, which Send uses to locate the metadata file.
        /// </summary>
        private int guidNo;
        private int documentsSent;

        public ControlsSubroTests()
        {
            EvidenceHub.Start();
            // Used here only for the data folder and settings file paths.
            var config = new AFConfigSettings(null);
            // The server settings the monitor downloads into the data folder (install step).
            if (!File.Exists(Path.Combine(config.DataRootFolder, AFSettingsManager.PRIMARY_FILENAME)))
            {
                AFSettingsManager downloaded;
                // A no-op telemetry action fills the CallWebService parameter without reporting
                // anything.
                IAction action = new NoOpOpenKit().CreateSession().EnterAction("test");
                new SettingsService("afuser", new NetworkCredential(string.Empty, "Secret#1").SecurePassword, "1001")
                    .CallWebService(out downloaded, action);
                // The data folder may not exist yet, so it is created before the downloaded
                // settings are written into it.
                Directory.CreateDirectory(config.DataRootFolder);
                AFSettingsManager.WriteAFSettingsToXml(downloaded, config.DataRootFolder);
            }
            // Removing both files makes every test start from default settings; File.Delete does
            // nothing when a file is absent. The AlertOneCase test relies on this, because its
            // options dialog writes the subrogation settings file.
            File.Delete(config.GetUserSettingsPath());
            File.Delete(config.GetSubroSettingsPath());

            // A unique folder per test instance keeps the spool files of different tests apart;
            // Dispose deletes it recursively.
            dir = Path.Combine(Path.GetTempPath(), "h4subro_" + Guid.NewGuid().ToString("N"));
            // The trailing separator matters because Send builds file paths by plain concatenation
            // with spool.
            spool = Path.Combine(dir, "spool") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(spool);
            props = Path.Combine(dir, "seldanor.properties");
            // The two alert flags start with the matching-cases dialog turned off for a single
            // matching case; the AlertOneCase test turns it on through OptionsForm.
            File.WriteAllText(props, "COCODE=1001\nUSERID=afuser\nPASSWORD=Secret#1\nPROXYMODE=NONE\nSUBROALERTNOCASE=true\nSUBROALERTONECASE=false\n");
            // The timer runs before OpenHost, so any dialog raised while the host opens is already
            // answered.
            timer.Tick += AnswerDialogs;
            timer.Start();
            OpenHost();
        }

        public void Dispose()
        {
            timer.Stop();
            // Disposing the form also disposes the control it holds.
            host.Dispose();
            Directory.Delete(dir, true);
        }

        private void OpenHost()
        {
            // Called a second time by the prior-claim test to simulate restarting the host: the
            // old form goes away and a new control reads the same properties file.
            host?.Dispose();
            host = new Form();
            control = new MainFormControl { PathToPropertiesFile = props, DocumentMetaDataPath = spool, FormTitlePrefix = "Test - " };
            // As the hosts do: the guid is set once the document is validated, the host stays open.
            control.SubroDocumentValidated += (s, e) => control.MetaDataGuid = "g" + (++guidNo);
            control.SubroDocumentReady += (s, e) => e.CloseApplication = false;
            control.DocumentSent += (domain, subDomain) => documentsSent++;
            host.Controls.Add(control);
            host.Show();
            Pump();
            Assert.True(control.Initialized);
            // Tests rely on the send button being usable as soon as OpenHost returns.
            control.SendDocumentEnabled = true;
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            // ToList copies the list because answering a dialog closes it, which changes
            // Application.OpenForms during the loop; the host, hidden forms and forms already
            // being answered are skipped.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != host && f.Visible && !answering.Contains(f)).ToList())
            {
                // Marked before any click, since PerformClick can run nested message loops during
                // which the timer ticks again.
                answering.Add(form);
                if (form is SelectEvidenceTypesForm)
                {
                    var list = Find<CheckedListBox>(form, "checkedListBox_EvidenceTypes");
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        // Each item is an AFDocumentType; with evidenceToPick {"Photos",
                        // "Invoice"} exactly those two are ticked and all others are cleared.
                        list.SetItemChecked(i, evidenceToPick.Contains(((AFDocumentType)list.Items[i]).DocumentDescription));
                    }
                    form.AcceptButton.PerformClick();
                }
                else if (form is SubroMatchingCasesForm)
                {
                    matchingDialogs++;
                    if (pressSpace)
                    {
                        try
                        {
                            // OnKeyDown is protected, so reflection is used to hand the grid a
                            // Space key as a keyboard press would; any exception it throws arrives
                            // wrapped in TargetInvocationException.
                            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(Find<DataGridView>(form, "GridView_SubroCases"), new object[] { new KeyEventArgs(Keys.Space) });
                        }
                        catch (TargetInvocationException ex)
                        {
                            // Kept so the test asserts on it afterwards instead of letting it
                            // escape from the timer tick.
                            keyError = ex.InnerException;
                        }
                        // with no case to pick, OK takes the link to the next case
                        Find<CheckBox>(form, "checkBox_LinkEvid").Checked = true;
                    }
                    // Selection is set on the form's SubroCase objects directly; with caseToPick
                    // 5002 only that case is selected, and when no id matches nothing is.
                    foreach (SubroCase subroCase in ((SubroMatchingCasesForm)form).SubrogationCases)
                    {
                        subroCase.Selected = subroCase.UniqueCaseId == caseToPick;
                    }
                    form.AcceptButton.PerformClick();
                }
                else if (form is OptionsForm)
                {
                    Find<CheckBox>(form, "checkBox_AlertOneCase").Checked = true;
                    form.AcceptButton.PerformClick();
                }
                else
                {
                    // Any other dialog is recorded by its title and closed without being answered.
                    alerts.Add(form.Text);
                    form.Close();
                }
                answering.Remove(form);
            }
        }

        private void Click(string button)
        {
            // PerformClick runs the handler, and Pump follows so its follow-up work finishes
            // before the test goes on.
            Find<Button>(control, button).PerformClick();
            Pump();
        }

        private AFDocumentMetaData Send(string claim, params string[] evidence)
        {
            // With no evidence arguments the selection dialog is skipped.
            if (evidence.Length > 0)
            {
                evidenceToPick = evidence;
                Click("button_SubroSelectMultiple");
            }
            Find<TextBox>(control, "textBox_ClaimNumber").Text = claim;
            Click("button_SubroSendDoc");
            // The name joins the cocode from the properties file with the latest guid, e.g. spool
            // + "1001_g1.xml" after the first validated document.
            return AFDocumentMetaData.ReadDocumentMetaDataFromXml(spool + "1001_g" + guidNo + ".xml");
        }

        [Fact]
        public void SubroSendWritesMetadataWithPickedCaseAndEvidence()
        {
            caseToPick = 5002;
            AFDocumentMetaData meta = Send("SUB-1001-77", "Photos", "Invoice");

            Assert.Equal(1, matchingDialogs);
            Assert.Equal(1, documentsSent);
            Assert.Empty(alerts);
            Assert.Equal(ApplicationDomain.SUBROGATION, meta.AppDomain);
            Assert.Equal("1001", meta.Cocode);
            Assert.Equal("SUB-1001-77", meta.ClaimNumber);
            Assert.Equal("g1", meta.Guid);
            Assert.Equal(new long[] { 5002 }, meta.GetCaseAssociationIds());
            Assert.Equal(2, meta.CaseAssociations.Count);
            // The picks are given as descriptions but come back as type codes, with IN before PH
            // even though Photos was named first.
            Assert.Equal(new[] { "IN", "PH" }, meta.EvidenceItems.Select(o => o.DocumentType));
            Assert.False(meta.LinkToNextCase);
            Assert.True(meta.ViewableByOtherParties);
            // The form is cleared for the next document.
            Assert.Equal(string.Empty, control.SubroClaimNumber);
        }

        [Fact]
        public void NoMatchingCaseDialogTakesTheSpacebarAndSends()
        {
            // pressSpace makes AnswerDialogs send Space to the case grid and tick the link box;
            // caseToPick stays 0, so no case is selected.
            pressSpace = true;
            AFDocumentMetaData meta = Send("SUB-NONE-1", "Photos");

            // Null shows the grid handled Space without throwing when there was no case to act on.
            Assert.Null(keyError);
            Assert.Equal(1, matchingDialogs);
            Assert.Equal("SUB-NONE-1", meta.ClaimNumber);
            Assert.Empty(meta.GetCaseAssociationIds());
            Assert.True(meta.LinkToNextCase);
        }

        [Fact]
        public void SendIsRefusedWithoutClaimNumberOrOtherDescription()
        {
            // guidNo is still 0 here, so this Send reads a path that was never written; the test
            // checks only the alerts.
            Send("", "Photos");
            Assert.Equal(new[] { "Test - No Claim Number Specified" }, alerts);

            Send("SUB-1001-88", "Other");
            Assert.Equal("Test - Evidence Description Error", alerts.Last());

            Assert.Equal(2, alerts.Count);
            // guidNo 0 shows SubroDocumentValidated never fired, so neither refused send got past
            // validation.
            Assert.Equal(0, guidNo);
            Assert.Empty(Directory.GetFiles(spool));
        }

        [Fact]
        public void AlertOneCaseOptionOpensMatchingCasesDialogForSingleMatch()
        {
            // With the starting properties a single matching case is linked without the
            // matching-cases dialog being shown.
            AFDocumentMetaData first = Send("SUB-1001-88", "Photos");
            Assert.Equal(0, matchingDialogs);
            Assert.Equal(new long[] { 5003 }, first.GetCaseAssociationIds());

            ((ToolStripMenuItem)control.GetMenuStrip().Items["menuItem_Settings"]).DropDownItems["menuItem_Options"].PerformClick();
            Pump();
            caseToPick = 5003;
            AFDocumentMetaData second = Send("SUB-1001-88", "Photos");

            Assert.Equal(1, matchingDialogs);
            Assert.Equal(new long[] { 5003 }, second.GetCaseAssociationIds());
            // The constructor deleted this file, so a true value here can only come from the
            // options dialog in this test.
            Assert.True(AFSubroSettings.ReadSubroSettingsFromXml(new AFConfigSettings(null).GetSubroSettingsPath(), false, false).AlertOneCase);
        }

        [Fact]
        public void UsePriorClaimFillsTheLastSentSubroClaim()
        {
            Send("SUB-1001-88", "Photos");
            // A fresh control holds none of the first control's state, so the prior claim has to
            // come from what the first send saved.
            OpenHost();

            Click("button_SubroUsePriorClaim");

            Assert.Equal("SUB-1001-88", control.SubroClaimNumber);
        }
    }
}
