/*
 * Runs afprint's MainForm end to end in the test process. The constructor points XDG_CONFIG_HOME
 * at a temporary folder, writes a properties file, starts a process under the tray's name and
 * starts a timer that answers each dialog the form opens. Each test calls Open with the job
 * arguments and drives the control through Find and Pump. It then reads the metadata XML the send
 * wrote into the spool folder. How a dialog is answered depends on its type and on caseToPick,
 * trsChoice and evidence, which a test must set before the click that opens it; any other dialog
 * is closed and its caption goes into alerts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvidenceHubStandIn;
using FenteRa.SeldaNor.AFPrint;
using FenteRa.SeldaNor.Controls;
using FenteRa.SeldaNor.Controls.Model;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using Xunit;
using Timer = System.Windows.Forms.Timer;
using static FenteRa.SeldaNor.Tests.WinFormsUi;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// afprint's MainForm as Program.Main builds it, with the arguments PostScriptWriter (properties,
    /// guid) or AFSpoolFile (properties, guid, file list) give, against the evidence hub stand-in.
    /// The data folders go to a temp XDG_CONFIG_HOME; the dialogs are answered by a timer. The tray
    /// is "running" (a placeholder process by its name), so closing does not start it.
    /// </summary>
    [Collection("WinForms")]
    public class AFPrintTests : IDisposable
    {
        /// <summary>
        /// A fresh folder name per test instance, so runs do not share spool, cancel-print or
        /// user-settings files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "AFPrintTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so Dispose can put the variable back; when it was unset this is null, and setting
        /// null removes the variable again.
        /// </summary>
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string props;
        private readonly string spool;
        private readonly string cancelPrint;
        private readonly Process tray;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread whenever the message loop runs, including
        /// inside modal dialogs, so it can answer them while the product code waits in ShowDialog.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly List<string> alerts = new List<string>();
        private readonly Dictionary<string, string> evidence = new Dictionary<string, string>();
        /// <summary>
        /// Case reference the ArbMatchingCasesForm answer keys on; SelectEvidence must set it
        /// before that dialog opens, because StartsWith is called on it.
        /// </summary>
        private string caseToPick;
        /// <summary>
        /// Button clicked on TrsDialogResultForm; this default takes the create-new-evidence path.
        /// </summary>
        private string trsChoice = "button_CreateNew";
        private MainForm form;

        public AFPrintTests()
        {
            EvidenceHub.Start();
            // The stand-in answers on pool threads while this (pool) thread waits in the dialogs'
            // web calls: without spare pool threads the calls time out.
            ThreadPool.SetMinThreads(16, 16);
            // Must come before AFConfigSettings is built, so that its spool and cancel-print
            // folders resolve under the temp folder and Dispose removes them.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "cfg"));
            var config = new AFConfigSettings(null);
            // The tests append file names to this by plain concatenation, for example spool +
            // "1001_job1.xml", so they rely on the path ending with a separator.
            spool = config.SpoolFolder;
            cancelPrint = config.CancelPrintFolder;
            Directory.CreateDirectory(spool);
            props = Path.Combine(folder, "seldanor.properties");
            // COCODE=1001 is the company code that prefixes every spool and metadata file name the
            // tests read, as in 1001_job1.xml.
            File.WriteAllText(props, "COCODE=1001\nUSERID=afuser\nPASSWORD=Secret#1\nPROXYMODE=NONE\nSUBROALERTNOCASE=true\nSUBROALERTONECASE=false\n");
            // sh takes the word after the -c script as $0, so the sleeping shell runs under the
            // ProcessUtil.ZALNONOR_EXE name. The form then finds the tray already running when it
            // closes.
            tray = Process.Start(new ProcessStartInfo("sh", "-c \"sleep 600; true\" " + ProcessUtil.ZALNONOR_EXE) { UseShellExecute = false });
            timer.Tick += AnswerDialogs;
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            // Null when the test failed before Open assigned it.
            form?.Dispose();
            // Stops the 600-second sleep so it does not outlive the test run.
            tray.Kill();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            Directory.Delete(folder, true);
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            // Skips the main form, hidden forms and forms already tagged. ToList copies OpenForms
            // because answering can open or close forms while the loop runs.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && f.Tag == null).ToList())
            {
                // Answered after this tick, so dialogs opened by the answer are answered too.
                dialog.Tag = "answered";
                // The Tag set just above stops the next tick from queuing a second answer for a
                // dialog whose answer is still pending.
                dialog.BeginInvoke((MethodInvoker)(() => Answer(dialog)));
            }
        }

        /// <summary>
        /// Each branch ends by clicking the dialog's accept or send button, or by closing the
        /// dialog, so the product's modal call returns and the flow continues.
        /// </summary>
        private void Answer(Form dialog)
        {
            {
                if (dialog is SelectEvidenceTypesForm)
                {
                    var list = Find<CheckedListBox>(dialog, "checkedListBox_EvidenceTypes");
                    // Finds the type by its description; the subro test then expects its code PH.
                    // If "Photos" were absent, FindIndex would give -1 and SetItemChecked would
                    // throw.
                    list.SetItemChecked(list.Items.Cast<AFDocumentType>().ToList().FindIndex(o => o.DocumentDescription == "Photos"), true);
                    dialog.AcceptButton.PerformClick();
                }
                else if (dialog is ArbMatchingCasesForm)
                {
                    // The private binding list holds the cases the lookup returned. Which list is
                    // read depends on whether the reference starts with "TRS".
                    var cases = (IEnumerable<ArbitrationCase>)typeof(ArbMatchingCasesForm).GetField(caseToPick.StartsWith("TRS") ? "bindingTrsArbCases" : "bindingOlfArbCases",
                        BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    // Takes the first returned case; First throws if the lookup found none.
                    cases.First().Selected = true;
                    Find<Button>(dialog, "button_Ok").PerformClick();
                }
                else if (dialog is TrsDialogResultForm)
                {
                    Find<Button>(dialog, trsChoice).PerformClick();
                }
                else if (dialog is ArbEvidenceFileForm || dialog is TrsEvidenceFileForm)
                {
                    // The evidence file control has a different name on the arbitration form and
                    // on the TRS form.
                    var files = Find<EvidenceFileControl>(dialog, dialog is ArbEvidenceFileForm ? "evidenceFileControl_Olf" : "evidenceFileControl_Trs");
                    // For each key, selects that file in the control and then checks the evidence
                    // type whose Code equals the value. First throws when a key names a file the
                    // control does not list.
                    foreach (var pair in evidence)
                    {
                        files.SetSelectedFile(files.GetEvidenceFiles().First(f => f.FileName == pair.Key));
                        var types = Find<CheckedListBox>(files, "checkedListBox_DocTypes");
                        types.SetItemChecked(types.Items.Cast<EvidenceType>().ToList().FindIndex(t => t.Code == pair.Value), true);
                    }
                    Find<Button>(dialog, "button_SendDoc").PerformClick();
                }
                else
                {
                    // The caption is recorded before closing, so an unexpected message shows up in
                    // the Assert.Empty(alerts) checks.
                    alerts.Add(dialog.Text);
                    dialog.Close();
                }
            }
        }

        private MainFormControl Open(params string[] args)
        {
            // Puts the properties path first, as Program.Main receives it. For example,
            // Open("job3", "a.pdf|b.pdf|[*]big.png|") gives { props, "job3",
            // "a.pdf|b.pdf|[*]big.png|" }.
            form = new MainForm(new[] { props }.Concat(args).ToArray());
            form.Show();
            // Lets the form finish loading before the title and Initialized are checked.
            Pump(25);
            Assert.Equal("SeldaNor - AFPrint", form.Text);
            var control = Find<MainFormControl>(form, "mainFormControl");
            Assert.True(control.Initialized);
            return control;
        }

        private static AFDocumentMetaData Read(string file)
        {
            // Checked first so that a missing file fails with its path as the message instead of
            // failing inside the XML reader.
            Assert.True(File.Exists(file), file);
            return AFDocumentMetaData.ReadDocumentMetaDataFromXml(file);
        }

        [Fact]
        public void PrintJobSubroSendWritesClassicMetadataForThePsAndNoCancelMarker()
        {
            MainFormControl control = Open("job1");

            // The multi-select button opens SelectEvidenceTypesForm, which the timer answers with
            // Photos.
            Find<Button>(control, "button_SubroSelectMultiple").PerformClick();
            Pump(25);
            Find<TextBox>(control, "textBox_ClaimNumber").Text = "SUB-1001-88";
            Find<Button>(control, "button_SubroSendDoc").PerformClick();
            Pump(25);

            // Metadata is named company code, underscore, guid: "1001" + "_" + "job1" gives
            // 1001_job1.xml, and OriginalFilename names the matching 1001_job1.ps.
            AFDocumentMetaData meta = Read(spool + "1001_job1.xml");
            Assert.Equal(ApplicationType.AFPRINT_CLASSIC, meta.ApplicationType);
            Assert.Equal("1001_job1.ps", meta.OriginalFilename);
            Assert.Equal("job1", meta.Guid);
            Assert.Equal("SUB-1001-88", meta.ClaimNumber);
            Assert.Equal(new[] { "PH" }, meta.EvidenceItems.Select(o => o.DocumentType));
            // A send closes the form, and no cancel marker is written for a job that was sent.
            Assert.True(form.IsDisposed);
            Assert.Empty(Directory.GetFiles(cancelPrint));
            Assert.Empty(alerts);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void PrintJobCancelWritesTheMarkerOrRemovesTheFinishedJob(bool stillSpooling)
        {
            string ps = spool + "1001_job2.ps";
            string marker = cancelPrint + "1001_job2.xml";
            File.WriteAllText(ps, "%!PS");
            // PostScriptWriter holds the .ps open without sharing while it reads the job.
            using (stillSpooling ? new FileStream(ps, FileMode.Open, FileAccess.Write, FileShare.None) : null)
            {
                // When stillSpooling is true, the exclusive handle is held across the cancel. When
                // it is false, the using holds null, which C# allows, and nothing is disposed.
                MainFormControl control = Open("job2");
                Find<Button>(control, "button_SubroCancel").PerformClick();
                Pump(25);
            }

            Assert.True(form.IsDisposed);
            // While the .ps is still held, the cancel writes a marker named after the job into the
            // cancel-print folder and leaves the .ps. Once spooling has finished, the .ps is
            // deleted and no marker is written.
            Assert.Equal(stillSpooling, File.Exists(marker));
            Assert.Equal(stillSpooling, File.Exists(ps));
            if (stillSpooling)
            {
                Assert.Equal("job2", Read(marker).Guid);
            }
            // In both cases no send metadata is left in the spool folder.
            Assert.False(File.Exists(spool + "1001_job2.xml"));
        }

        private void SpoolFiles(string guid, params string[] names)
        {
            // Writes files as AFSpoolFile would have copied them. For example, ("job3", "big.png")
            // gives 1001_job3_big.png holding the stub text that a stubbed oversize file contains.
            foreach (string name in names)
            {
                File.WriteAllText(spool + "1001_" + guid + "_" + name, name.StartsWith("big") ? "File stub for large file" : "data " + name);
            }
        }

        private void SelectEvidence(MainFormControl control, string caseRef)
        {
            // Set before the click, because the dialogs are answered during the Pump that follows
            // it.
            caseToPick = caseRef;
            Find<RadioButton>(control, "radioButton_Arbitration").Checked = true;
            // Lets the tab switch happen before the reference is typed into its text box.
            Pump(25);
            Find<TextBox>(control, "textBox_ClaimOrDocket").Text = caseRef;
            Find<Button>(control, "button_SelectEvidence").PerformClick();
            Pump(25);
        }

        [Fact]
        public void MultiSelectOlfSendWritesOneMetadataPerValidFileWithItsDeclaredEvidence()
        {
            SpoolFiles("job3", "a.pdf", "b.pdf", "big.png");
            // Entries are separated and ended by "|". The "[*]" prefix marks big.png as an
            // oversize stub, and the test expects no metadata for it.
            MainFormControl control = Open("job3", "a.pdf|b.pdf|[*]big.png|");
            // Keys are the bare file names as listed; values are the evidence type codes the
            // answer checks for each file.
            evidence["a.pdf"] = "AE";
            evidence["b.pdf"] = "AP";

            SelectEvidence(control, "A-26000101");

            // One metadata file per valid spool file, named after it with .xml in place of the
            // original extension: 1001_job3_a.pdf gives 1001_job3_a.xml.
            AFDocumentMetaData a = Read(spool + "1001_job3_a.xml");
            AFDocumentMetaData b = Read(spool + "1001_job3_b.xml");
            Assert.False(File.Exists(spool + "1001_job3_big.xml"));
            Assert.Equal(ApplicationType.AFPRINT_MULTISELECT, a.ApplicationType);
            Assert.Equal(ApplicationDomain.ARBITRATION, a.AppDomain);
            Assert.Equal(ApplicationSubDomain.LEGACY, a.AppSubDomain);
            Assert.Equal("1001_job3_a.pdf", a.OriginalFilename);
            Assert.Equal("1001_job3_b.pdf", b.OriginalFilename);
            Assert.Equal("A-26000101", a.DocketNumber);
            Assert.Equal("CLM-1001-A", a.ClaimNumber);
            Assert.Equal(new[] { "9001" }, a.EvidenceItems.Select(o => o.EvidenceItemId));
            Assert.Equal(new[] { "AP" }, b.EvidenceItems.Select(o => o.DocumentType));
            // each file a document of its own (a dashboard row each), and the claim offered by Use Prior Claim
            Assert.NotEqual(a.Guid, b.Guid);
            // A new AFConfigSettings resolves to the same temp folder while XDG_CONFIG_HOME is
            // still set, so this reads the settings file that the send saved.
            Assert.Equal("A-26000101", AFUserSettings.ReadUserSettingsFromXml(new AFConfigSettings(null).GetUserSettingsPath()).PrevCaseReference);
            Assert.True(form.IsDisposed);
            Assert.Empty(alerts);
        }

        [Fact]
        public void MultiSelectTrsNewEvidenceWritesTheCaseAndTypesPerFile()
        {
            SpoolFiles("job4", "a.pdf", "b.png");
            MainFormControl control = Open("job4", "a.pdf|b.png|");
            evidence["a.pdf"] = "TE";
            evidence["b.png"] = "TP";

            SelectEvidence(control, "TRS-500123");

            AFDocumentMetaData a = Read(spool + "1001_job4_a.xml");
            AFDocumentMetaData b = Read(spool + "1001_job4_b.xml");
            Assert.Equal(ApplicationType.AFPRINT_MULTISELECT, b.ApplicationType);
            Assert.Equal(ApplicationSubDomain.TRS, b.AppSubDomain);
            Assert.Equal("TRS-500123", a.TrsCaseId);
            Assert.Equal(71, a.PartyId);
            Assert.Equal(7101, a.CasePartyId);
            Assert.Equal(new[] { "TE" }, a.EvidenceItems.Select(o => o.DocumentType));
            Assert.Equal(new[] { "TP" }, b.EvidenceItems.Select(o => o.DocumentType));
            Assert.Equal("1001_job4_b.png", b.OriginalFilename);
            // The TRS reference is also stored as the prior case reference.
            Assert.Equal("TRS-500123", AFUserSettings.ReadUserSettingsFromXml(new AFConfigSettings(null).GetUserSettingsPath()).PrevCaseReference);
            Assert.True(form.IsDisposed);
            Assert.Empty(alerts);
        }
    }
}
