using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.Controls.Events;
using FenteRa.SeldaNor.Controls.Model;
using FenteRa.SeldaNor.Controls.Properties;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// Lists the selected evidence files on the left and lets the user give each valid file one or
    /// more evidence types (with a description per type) on the right. Used by the multi-file
    /// evidence forms.
    /// </summary>
    public partial class EvidenceFileControl : UserControl
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(EvidenceFileControl));

        /// <summary>
        /// Kept in step with listBox_Files.Items: same order, with indexes used for both, so every
        /// add or remove must touch both.
        /// </summary>
        private readonly List<EvidenceFile> evidenceFiles;
        private List<AFFileType> validFileTypes;
        /// <summary>
        /// Set while showSelectedFile sets the checks, so ItemCheck does not add or remove types on
        /// the file.
        /// </summary>
        private bool loadingFile;

        public string FormTitlePrefix { get; set; }
        public string Cocode { get; set; }
        public string Guid { get; set; }
        public string SpoolFolderPath { get; set; }

        public bool Initialized { get; private set; }

        /// <summary>
        /// An empty handler lets the event be raised without a null check.
        /// </summary>
        public event EvidenceFileDeletedEventHandler EvidenceFileDeleted = delegate { };

        public string DocTypesHeading
        {
            get { return label_DocTypes.Text; }
            set { label_DocTypes.Text = value; }
        }

        [DefaultValue(440)]
        public int DocTypesLabelWidth
        {
            get { return label_DocTypes.Width; }
            set
            {
                label_DocTypes.Width = value;
                checkedListBox_DocTypes.Width = value;
            }
        }

        [DefaultValue(false)]
        public bool DocTypesMultiColumn
        {
            get { return checkedListBox_DocTypes.MultiColumn; }
            set
            {
                checkedListBox_DocTypes.MultiColumn = value;
                // The column width is taken from the current width; a later DocTypesLabelWidth
                // change does not update it.
                checkedListBox_DocTypes.ColumnWidth = checkedListBox_DocTypes.Width / 2;
            }
        }

        public bool EnableViewableByOthersCheckbox
        {
            get { return checkBox_ViewableByOthers.Visible; }
            set { checkBox_ViewableByOthers.Visible = value; }
        }

        public EvidenceFileControl()
        {
            InitializeComponent();
            evidenceFiles = new List<EvidenceFile>();
            checkedListBox_DocTypes.DisplayMember = "DescriptionFormatted";
            validFileTypes = new List<AFFileType>();
        }

        public void Initialize(List<AFFileType> validTypes, List<EvidenceType> types, string selectedFiles)
        {
            log.Trace("EvidenceFileControl Initialize...");
            // Must be set before ReloadFileList, because CreateEvidenceFile checks each file
            // against these types.
            validFileTypes = validTypes ?? new List<AFFileType>();
            // Types are loaded before files, because selecting the first file reads the checklist
            // items.
            ReloadEvidenceTypeList(types);
            ReloadFileList(selectedFiles);
            Initialized = true;
        }

        public void ReloadEvidenceTypeList(List<EvidenceType> types)
        {
            checkedListBox_DocTypes.Items.Clear();
            foreach (EvidenceType et in types)
            {
                checkedListBox_DocTypes.Items.Add(et);
            }
            showSelectedFile();
        }

        /// <summary>
        /// Re-reads the "|"-separated selection; every file starts again without types. Files not
        /// found in the spool folder are left out, as in TrsPredefEvidenceFileForm.
        /// </summary>
        public void ReloadFileList(string selectedFiles)
        {
            evidenceFiles.Clear();
            listBox_Files.Items.Clear();
            // Empty entries are dropped: "a.pdf||b.pdf|" gives two names, and null gives none.
            string[] names = (selectedFiles ?? string.Empty).Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string name in names)
            {
                EvidenceFile ef = EvidenceFile.CreateEvidenceFile(SpoolFolderPath, name, Cocode, Guid, validFileTypes);
                if (ef.IsFileAvailable)
                {
                    evidenceFiles.Add(ef);
                    listBox_Files.Items.Add(ef);
                }
            }
            // With no files the selection stays at -1, and the right side shows no file.
            SetSelectedFile(0);
        }

        public int GetFileCount()
        {
            return evidenceFiles.Count;
        }

        public bool AllFilesInvalid()
        {
            return evidenceFiles.All(o => !o.IsValid);
        }

        public List<EvidenceFile> GetEvidenceFiles()
        {
            // A new list is returned, but its EvidenceFile objects are the ones this control
            // edits.
            return evidenceFiles.ToList();
        }

        public void SetSelectedFile(EvidenceFile file)
        {
            SetSelectedFile(evidenceFiles.IndexOf(file));
        }

        public void SetSelectedFile(int index)
        {
            // An out-of-range index, such as -1 for a file not in the list, keeps the current
            // selection but still refreshes the right side.
            if (index > -1 && index < evidenceFiles.Count)
            {
                listBox_Files.SelectedIndex = index;
            }
            showSelectedFile();
        }

        public void SetFocusOnFileList()
        {
            listBox_Files.Select();
        }

        private EvidenceFile selectedFile()
        {
            return listBox_Files.SelectedIndex > -1 && listBox_Files.SelectedIndex < evidenceFiles.Count
                ? evidenceFiles[listBox_Files.SelectedIndex] : null;
        }

        /// <summary>
        /// Shows the types, descriptions and status of the selected file. Invalid files get no types.
        /// </summary>
        private void showSelectedFile()
        {
            EvidenceFile ef = selectedFile();
            loadingFile = true;
            for (int i = 0; i < checkedListBox_DocTypes.Items.Count; i++)
            {
                long id = ((EvidenceType)checkedListBox_DocTypes.Items[i]).Id;
                checkedListBox_DocTypes.SetItemChecked(i, ef != null && ef.EvidenceDescrDocTypes.Any(o => o.Id == id));
            }
            loadingFile = false;

            bool editable = ef != null && ef.IsValid;
            checkedListBox_DocTypes.Enabled = editable;
            checkBox_ViewableByOthers.Enabled = editable;
            // With no file the box shows checked. An invalid file shows its own flag but cannot
            // change it.
            checkBox_ViewableByOthers.Checked = ef == null || ef.IsDocumentPublic;
            button_DeleteFile.Enabled = ef != null;
            label_FileStatus.Text = fileStatusText(ef);
            showDescriptions(ef);
        }

        private static string fileStatusText(EvidenceFile ef)
        {
            if (ef == null || ef.IsValid)
            {
                return string.Empty;
            }
            if (!ef.IsFileSizeValid)
            {
                return "File size is not valid or exceeds the maximum limit";
            }
            return "Document type [" + System.IO.Path.GetExtension(ef.FileName) + "] is not supported";
        }

        /// <summary>
        /// One description box per assigned type; "Other" (OT) needs a description.
        /// </summary>
        private void showDescriptions(EvidenceFile ef)
        {
            panel_EvidDescr.SuspendLayout();
            // Copied first, because disposing a control removes it from the collection being
            // iterated.
            foreach (Control c in panel_EvidDescr.Controls.Cast<Control>().ToList())
            {
                c.Dispose();
            }
            if (ef != null)
            {
                foreach (EvidenceDescription ed in ef.EvidenceDescrDocTypes)
                {
                    EvidenceType et = checkedListBox_DocTypes.Items.Cast<EvidenceType>().FirstOrDefault(o => o.Id == ed.Id);
                    var label = new Label { AutoSize = true, Text = (et != null ? et.Description : ed.DocumentType) + " description:" };
                    var textbox = new TextBox { Width = panel_EvidDescr.Width - 30, Text = ed.UserDescription, Tag = ed };
                    // The resource must parse as an integer, or Int32.Parse throws.
                    textbox.MaxLength = Int32.Parse(Resources.MaxLengthEvidenceDescr);
                    textbox.TextChanged += textBox_EvidDescr_TextChanged;
                    panel_EvidDescr.Controls.Add(label);
                    panel_EvidDescr.Controls.Add(textbox);
                }
            }
            panel_EvidDescr.ResumeLayout();
        }

        private void textBox_EvidDescr_TextChanged(object sender, EventArgs e)
        {
            var textbox = (TextBox)sender;
            ((EvidenceDescription)textbox.Tag).UserDescription = textbox.Text;
            listBox_Files.Invalidate();
        }

        private void listBox_Files_SelectedIndexChanged(object sender, EventArgs e)
        {
            showSelectedFile();
        }

        private void checkedListBox_DocTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            EvidenceFile ef = selectedFile();
            if (loadingFile || ef == null)
            {
                return;
            }
            // ItemCheck fires before the check state changes, so e.NewValue is the state being
            // set.
            var et = (EvidenceType)checkedListBox_DocTypes.Items[e.Index];
            // Removing by a new instance relies on EvidenceDescription equality by Id. A
            // re-checked type comes back with an empty description.
            ef.EvidenceDescrDocTypes.Remove(new EvidenceDescription(et.Id));
            if (e.NewValue == CheckState.Checked)
            {
                log.Debug("Adding evidence type " + et.Code + " to " + ef.FileName);
                ef.EvidenceDescrDocTypes.Add(new EvidenceDescription(et.Id) { DocumentType = et.Code });
            }
            showDescriptions(ef);
            listBox_Files.Invalidate();
        }

        private void checkBox_ViewableByOthers_CheckedChanged(object sender, EventArgs e)
        {
            EvidenceFile ef = selectedFile();
            // Invalid files keep the flag they were created with.
            if (ef != null && ef.IsValid)
            {
                ef.IsDocumentPublic = checkBox_ViewableByOthers.Checked;
            }
        }

        private void listBox_Files_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                deleteSelectedFile();
                e.Handled = true;
            }
        }

        private void button_DeleteFile_Click(object sender, EventArgs e)
        {
            deleteSelectedFile();
        }

        /// <summary>
        /// Removes the selected file from the list and deletes it from the spool folder. Asks first
        /// when types were assigned, as TrsPredefEvidenceFileForm does.
        /// </summary>
        private void deleteSelectedFile()
        {
            EvidenceFile ef = selectedFile();
            if (ef == null)
            {
                return;
            }
            // Only files with assigned types need confirmation; others are deleted without asking.
            if (ef.EvidenceDescrDocTypes.Count > 0 &&
                MessageBox.Show("Delete \"" + ef.FileName + "\"?\nAre you sure?  This can't be undone.",
                                FormTitlePrefix + "Delete Confirmation", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            log.Debug("Deleting evidence file, filename = " + ef.FileName);
            // The index is read before the removal. Removing index 3 then selects 2, and removing
            // index 0 selects the new first file.
            int index = listBox_Files.SelectedIndex;
            evidenceFiles.Remove(ef);
            listBox_Files.Items.RemoveAt(index);
            // The file is deleted from the spool folder before the event is raised.
            FileUtil.DeleteFile(ef.FullPath);
            SetSelectedFile(index == 0 ? 0 : index - 1);
            EvidenceFileDeleted(this, new EvidenceFileDeletedEventArgs(ef.FileName));
        }

        /// <summary>
        /// Invalid files are drawn in gray with "(!)"; files with types show them after the name.
        /// </summary>
        private void listBox_Files_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // DrawItem can arrive with index -1 or an index the list no longer holds.
            if (e.Index > -1 && e.Index < evidenceFiles.Count)
            {
                EvidenceFile ef = evidenceFiles[e.Index];
                string text = ef.IsValid ? ef.FileName : "(!) " + ef.FileName;
                if (ef.EvidenceDescrDocTypes.Count > 0)
                {
                    text += "  [" + string.Join(", ", ef.EvidenceDescrDocTypes.Select(o => o.DocumentType)) + "]";
                }
                // Invalid files stay gray even when selected.
                Color color = !ef.IsValid ? SystemColors.GrayText
                    : (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : SystemColors.ControlText;
                TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
        }
    }
}
