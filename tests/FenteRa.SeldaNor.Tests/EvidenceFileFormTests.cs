/*
 * Tests the three evidence-file forms by showing each one on a live message loop, acting on its
 * controls, and checking the event arguments it raises on send. The constructor creates a fresh
 * temp spool folder holding every listed file under the name Cocode_Guid_name, and Dispose removes
 * it. Each form gets the same files as a pipe-separated list in SelectedEvidenceFiles. Run shows
 * the form and runs the test's actions while a 50 ms timer closes every other window that opens,
 * counting each one in alertsClosed so that the number of message boxes can be asserted. Private
 * handlers are reached by reflection through Invoke, while Find and Pump come from WinFormsUi.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FenteRa.SeldaNor.Controls;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Model;
using FenteRa.SeldaNor.DortaRen.Domain;
using Xunit;
using static FenteRa.SeldaNor.Tests.WinFormsUi;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// The three evidence-file forms filled as afprint's multi-select mode fills them.
    /// </summary>
    [Collection("WinForms")]
    public class EvidenceFileFormTests : IDisposable
    {
        /// <summary>
        /// Cocode and Guid must match the values handed to each form, so that the form's full paths
        /// point at the files SpoolFile creates.
        /// </summary>
        private const string Cocode = "C1";
        /// <summary>
        /// This constant hides the type System.Guid inside the class, so the constructor names the
        /// type in full.
        /// </summary>
        private const string Guid = "G1";
        private readonly string spool;
        /// <summary>
        /// Only .pdf and .tif are accepted, so x.exe is the entry that fails the type check.
        /// </summary>
        private readonly List<AFFileType> validTypes = new List<AFFileType>
        {
            new AFFileType { Extension = ".pdf" }, new AFFileType { Extension = ".tif" }
        };
        /// <summary>
        /// xUnit builds a new instance for each test, so this count starts at zero for every test.
        /// </summary>
        private int alertsClosed;

        public EvidenceFileFormTests()
        {
            // The trailing separator is required because SpoolFile joins names by plain
            // concatenation, not Path.Combine.
            spool = Path.Combine(Path.GetTempPath(), "efft_" + System.Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(spool);
            // Every file holds the same four bytes, so nothing on disk tells big.tif apart from
            // a.pdf by size.
            foreach (string name in new[] { "a.pdf", "b.tif", "c.pdf", "big.tif", "x.exe" })
            {
                File.WriteAllText(SpoolFile(name), "data");
            }
        }

        public void Dispose()
        {
            // The delete is recursive, so it also removes whatever the forms left behind.
            Directory.Delete(spool, true);
        }

        private string SpoolFile(string name)
        {
            // For example, SpoolFile("a.pdf") gives the spool folder followed by "C1_G1_a.pdf".
            return spool + Cocode + "_" + Guid + "_" + name;
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            // The call reaches a private instance handler as the form's own wiring would call it.
            // A renamed method makes GetMethod return null, and any exception the handler throws
            // comes back wrapped in TargetInvocationException.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>Shows the form and closes every message box the form raises while it runs.</summary>
        private void Run(Form form, Action<Form> act)
        {
            // A Windows Forms timer ticks only while messages are pumped on this thread: during
            // Pump, or inside the modal loop of a message box. That is how it reaches a box the
            // form shows while Run is blocked in a click.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The list is copied first because closing a form changes Application.OpenForms
                // while it is being enumerated.
                foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    other.Close();
                    alertsClosed++;
                }
            };
            timer.Start();
            form.Show();
            // Pumping after Show lets anything the form raises on Shown (its warnings) happen
            // before the actions run.
            Pump();
            act(form);
            Pump();
            // The timer is stopped before the form is disposed so that a late tick finds no window
            // from this test.
            timer.Stop();
            form.Dispose();
        }

        /// <summary>
        /// The file must be selected before the box is checked, so that the check applies to that
        /// file. First throws if the file isn't listed, and an unknown code gives index -1, which
        /// SetItemChecked rejects.
        /// </summary>
        private static void Assign(EvidenceFileControl ctl, string file, string code)
        {
            ctl.SetSelectedFile(ctl.GetEvidenceFiles().First(f => f.FileName == file));
            var types = Find<CheckedListBox>(ctl, "checkedListBox_DocTypes");
            int idx = types.Items.Cast<EvidenceType>().ToList().FindIndex(t => t.Code == code);
            types.SetItemChecked(idx, true);
        }

        [Fact]
        public void OlfSendCarriesFilesTypesAndCase()
        {
            var olfCase = new OlfArbitrationCase { YourClaimNumber = "CL-1", YourRole = "Applicant" };
            // The list ends with a pipe, and "[*]" marks big.tif, which comes out with
            // IsFileSizeValid false and its name without the marker.
            var form = new ArbEvidenceFileForm
            {
                SelectedCase = olfCase, SelectedEvidenceFiles = "a.pdf|[*]big.tif|x.exe|", ValidFileTypes = validTypes,
                SpoolFolderPath = spool, Cocode = Cocode, Guid = Guid, FormTitlePrefix = "SeldaNor - ",
                DeclaredEvidenceItems = new List<DeclaredEvidenceItem>
                {
                    new DeclaredEvidenceItem { DeclaredEvidenceId = 11, EvidenceType = new BasicDocumentType { DocumentType = "PD", DocumentDescription = "Police report" } },
                    new DeclaredEvidenceItem { DeclaredEvidenceId = 12, EvidenceType = new BasicDocumentType { DocumentType = "ES", DocumentDescription = "Estimate" } }
                }
            };
            // Initialize runs after every property above is set and before Run shows the form.
            form.Initialize();
            OlfSendDocumentEventArgs sent = null;
            form.OlfSendDocument += (s, e) => sent = e;
            Run(form, f =>
            {
                var ctl = Find<EvidenceFileControl>(f, "evidenceFileControl_Olf");
                // Only a.pdf gets a type. "ES" belongs to the declared item with id 12, so the
                // sent type carries the declared item's id (asserted as 12).
                Assign(ctl, "a.pdf", "ES");
                Find<Button>(f, "button_SendDoc").PerformClick();
            });

            Assert.False(form.Cancelled);
            Assert.Same(olfCase, sent.OlfCase);
            // All three files are sent in list order, including the two that fail validation.
            Assert.Equal(new[] { "a.pdf", "big.tif", "x.exe" }, sent.EvidenceFiles.Select(o => o.FileName));
            Assert.Equal(SpoolFile("a.pdf"), sent.EvidenceFiles[0].FullPath);
            Assert.Equal(12, sent.EvidenceFiles[0].EvidenceDescrDocTypes.Single().Id);
            Assert.Equal("ES", sent.EvidenceFiles[0].EvidenceDescrDocTypes.Single().DocumentType);
            Assert.False(sent.EvidenceFiles[1].IsFileSizeValid);
            Assert.False(sent.EvidenceFiles[2].IsFileTypeValid);
            // Zero means the form raised no message box at any point.
            Assert.Equal(0, alertsClosed);
        }

        /// <summary>
        /// Each call builds and initializes a new form with two evidence types, PD and OT
        /// ("Other").
        /// </summary>
        private TrsEvidenceFileForm NewTrsForm(string files)
        {
            var form = new TrsEvidenceFileForm
            {
                TrsCase = new TrsArbitrationCase(), SelectedEvidenceFiles = files, ValidFileTypes = validTypes,
                SpoolFolderPath = spool, Cocode = Cocode, Guid = Guid, FormTitlePrefix = "SeldaNor - ",
                EvidenceTypes = new List<AFDocumentType>
                {
                    new AFDocumentType { DocumentType = "PD", DocumentDescription = "Police report", FrequencyOfUse = 5 },
                    new AFDocumentType { DocumentType = "OT", DocumentDescription = "Other" }
                }
            };
            form.Initialize();
            return form;
        }

        [Fact]
        public void TrsNewEvidenceSendsTypesPerFileAndDeleteRemovesSpoolFile()
        {
            var form = NewTrsForm("a.pdf|b.tif|c.pdf|");
            var sent = new List<TrsSendDocumentEventArgs>();
            // the first send is not done (as when the host's send fails): the files stay editable
            form.TrsSendDocument += (s, e) => { sent.Add(e); e.DocumentSent = sent.Count > 1; };
            Run(form, f =>
            {
                var ctl = Find<EvidenceFileControl>(f, "evidenceFileControl_Trs");
                // Index 2 is the third entry, c.pdf.
                ctl.SetSelectedFile(2);
                // Deleting the file from the list also removes it from the spool folder (asserted
                // after Run).
                Find<Button>(ctl, "button_DeleteFile").PerformClick();
                Assign(ctl, "a.pdf", "PD");
                Assign(ctl, "b.tif", "OT");
                // This refusal is the single message box counted in alertsClosed, and no send
                // event is raised for it.
                Find<Button>(f, "button_SendDoc").PerformClick();   // "Other" without a description is refused
                // The panel holds one text box, which belongs to the checked "Other" type.
                Find<FlowLayoutPanel>(ctl, "panel_EvidDescr").Controls.OfType<TextBox>().Single().Text = "photos";
                // This send passes validation but the handler reports it not sent, so the control
                // must stay enabled for another try.
                Find<Button>(f, "button_SendDoc").PerformClick();
                Assert.True(ctl.Enabled);
                Find<Button>(f, "button_SendDoc").PerformClick();
            });

            Assert.False(File.Exists(SpoolFile("c.pdf")));
            Assert.Equal(1, alertsClosed);
            // Two events: the refused click raised none, and the last two clicks raised one each.
            Assert.Equal(2, sent.Count);
            var args = sent.Last();
            Assert.False(form.Cancelled);
            Assert.Equal(new[] { "a.pdf", "b.tif" }, args.EvidenceFiles.Select(o => o.FileName));
            Assert.Equal("PD", args.EvidenceFiles[0].EvidenceDescrDocTypes.Single().DocumentType);
            Assert.Equal("OT", args.EvidenceFiles[1].EvidenceDescrDocTypes.Single().DocumentType);
            Assert.Equal("photos", args.EvidenceFiles[1].EvidenceDescrDocTypes.Single().UserDescription);
            // The new-evidence form sends no evidence items, only files with their types.
            Assert.Null(args.EvidenceItems);
        }

        [Fact]
        public void TrsAllFilesInvalidBlocksSend()
        {
            // Both entries are invalid, one by the size marker and one by its .exe type, so
            // nothing is sendable.
            var form = NewTrsForm("[*]big.tif|x.exe|");
            bool raised = false;
            form.TrsSendDocument += (s, e) => { raised = true; e.DocumentSent = true; };
            Run(form, f => Find<Button>(f, "button_SendDoc").PerformClick());

            // With no valid file the event is never raised, and the form ends as cancelled.
            Assert.False(raised);
            Assert.True(form.Cancelled);
            Assert.Equal(2, alertsClosed);   // on Shown and on Send
        }

        /// <summary>
        /// Unlike NewTrsForm, this helper doesn't call Initialize, and the form is shown as built.
        /// </summary>
        private TrsPredefEvidenceFileForm NewPredefForm(List<PredefinedEvidenceItem> predefined)
        {
            return new TrsPredefEvidenceFileForm
            {
                TrsCase = new TrsArbitrationCase(), SelectedEvidenceFiles = "a.pdf|b.tif|", ValidFileTypes = validTypes,
                SpoolFolderPath = spool, Cocode = Cocode, Guid = Guid, FormTitlePrefix = "SeldaNor - ",
                PredefinedEvidence = predefined
            };
        }

        [Fact]
        public void TrsPredefMatchesFileToItemAndDeletesFile()
        {
            var predefined = new List<PredefinedEvidenceItem>
            {
                new PredefinedEvidenceItem { Id = 7, UserDescription = "photos", DocTypes = { new BasicDocumentType { DocumentType = "PH", DocumentDescription = "Photos" } } },
                new PredefinedEvidenceItem { Id = 8, UserDescription = "report", DocTypes = { new BasicDocumentType { DocumentType = "PD", DocumentDescription = "Police report" } } }
            };
            var form = NewPredefForm(predefined);
            TrsSendDocumentEventArgs sent = null;
            // the first send is not done (as when the host's send fails): the grid stays editable
            form.TrsSendDocument += (s, e) => { e.DocumentSent = sent != null; sent = e; };
            Run(form, f =>
            {
                var grid = Find<DataGridView>(f, "dataGridView_EvidenceFiles");
                int delCol = grid.Columns["dgvcol_Delete"].Index;
                // Clicking the delete cell of row 1 removes b.tif from the grid and from the spool
                // folder.
                Invoke(f, "dataGridView_EvidenceFiles_CellContentClick", grid, new DataGridViewCellEventArgs(delCol, 1));
                // Row 0 (a.pdf) becomes current, so the popup's choice below is applied to it.
                grid.CurrentCell = grid.Rows[0].Cells[1];
                // Row 1 of the popup is the second predefined item, Id 8, which the assert after
                // Run finds on a.pdf.
                Invoke(f, "dataGridView_EvidencePopup_CellClick", Find<DataGridView>(f, "dataGridView_EvidencePopup"), new DataGridViewCellEventArgs(0, 1));
                Find<Button>(f, "button_SendDoc").PerformClick();
                Assert.True(grid.Enabled);
                Find<Button>(f, "button_SendDoc").PerformClick();
            });

            Assert.False(File.Exists(SpoolFile("b.tif")));
            Assert.True(File.Exists(SpoolFile("a.pdf")));
            Assert.False(form.Cancelled);
            Assert.Equal("a.pdf", sent.EvidenceFiles.Single().FileName);
            Assert.Equal(8, sent.EvidenceFiles[0].EvidenceDescrDocTypes.Single().Id);
            // The form passes on the very list it was given, not a copy.
            Assert.Same(predefined, sent.AllPredefinedEvidence);
        }

        [Fact]
        public void TrsPredefEmptyListClickOnGridDoesNotThrow()
        {
            var form = NewPredefForm(new List<PredefinedEvidenceItem>());
            Run(form, f =>
            {
                var grid = Find<DataGridView>(f, "dataGridView_EvidenceFiles");
                // The click lands near the grid's bottom-right corner, below any row. With no
                // predefined items this must not throw, and any throw would fail the test through
                // TargetInvocationException.
                Invoke(f, "dataGridView_EvidenceFiles_MouseClick", grid, new MouseEventArgs(MouseButtons.Left, 1, grid.Width - 2, grid.Height - 2, 0));
            });
            Assert.Equal(1, alertsClosed);   // "too many files" warning on Shown
        }
    }
}
