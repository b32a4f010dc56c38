using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// About box of the programs that host MainFormControl; the host sets its caption and titles.
    /// </summary>
    public class AboutForm : Form
    {
        private IContainer components;
        private Label label_Title1;
        private Label label_Title2;
        private Label label_Copyright;
        private Label label_Version;
        private PictureBox pictureBox_Logo;
        private Button button_Ok;

        public string FormCaption
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Title1
        {
            get { return label_Title1.Text; }
            set { label_Title1.Text = value; }
        }

        public string Title2
        {
            get { return label_Title2.Text; }
            set { label_Title2.Text = value; }
        }

        public AboutForm()
        {
            InitializeComponent();
            // The year comes from the clock when the form is built, and the format puts it
            // directly after the first resource text with no space.
            label_Copyright.Text = String.Format("© {0}{1} {2}",
                Properties.Resources.AboutBox_CpyRt,
                DateTime.Now.Year,
                Properties.Resources.AboutBox_Company);
            label_Version.Text = "Version: " + AFConvertUtil.AssemblyVersionToString();
            pictureBox_Logo.Image = Properties.Resources.AFLogo;
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            // Gives OK the focus when the form opens, so it starts with keyboard focus.
            button_Ok.Select();
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With DialogResult Cancel and OK as both AcceptButton and CancelButton, ShowDialog
        /// returns Cancel whether the user clicks, presses Enter or presses Esc.
        /// </summary>
        private void InitializeComponent()
        {
            label_Title1 = new Label();
            label_Title2 = new Label();
            label_Copyright = new Label();
            label_Version = new Label();
            pictureBox_Logo = new PictureBox();
            button_Ok = new Button();
            ((ISupportInitialize)(pictureBox_Logo)).BeginInit();
            SuspendLayout();
            label_Title1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label_Title1.Location = new Point(10, 10);
            label_Title1.Name = "label_Title1";
            label_Title1.Size = new Size(430, 20);
            label_Title1.Text = "SeldaNor";
            label_Title1.TextAlign = ContentAlignment.MiddleCenter;
            label_Title2.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label_Title2.Location = new Point(10, 32);
            label_Title2.Name = "label_Title2";
            label_Title2.Size = new Size(430, 24);
            label_Title2.Text = "AFPrint";
            label_Title2.TextAlign = ContentAlignment.MiddleCenter;
            label_Copyright.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label_Copyright.Location = new Point(10, 62);
            label_Copyright.Name = "label_Copyright";
            label_Copyright.Size = new Size(430, 17);
            label_Copyright.TextAlign = ContentAlignment.MiddleCenter;
            label_Version.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label_Version.Location = new Point(10, 82);
            label_Version.Name = "label_Version";
            label_Version.Size = new Size(430, 17);
            label_Version.TextAlign = ContentAlignment.MiddleCenter;
            pictureBox_Logo.Location = new Point(160, 108);
            pictureBox_Logo.Name = "pictureBox_Logo";
            pictureBox_Logo.Size = new Size(130, 91);
            pictureBox_Logo.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox_Logo.TabStop = false;
            button_Ok.DialogResult = DialogResult.Cancel;
            button_Ok.Location = new Point(188, 214);
            button_Ok.Name = "button_Ok";
            button_Ok.Size = new Size(75, 23);
            button_Ok.TabIndex = 0;
            button_Ok.Text = "OK";
            button_Ok.Click += button_Ok_Click;
            AcceptButton = button_Ok;
            CancelButton = button_Ok;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(450, 248);
            Controls.Add(label_Title1);
            Controls.Add(label_Title2);
            Controls.Add(label_Copyright);
            Controls.Add(label_Version);
            Controls.Add(pictureBox_Logo);
            Controls.Add(button_Ok);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "About SeldaNor";
            Load += AboutForm_Load;
            ((ISupportInitialize)(pictureBox_Logo)).EndInit();
            ResumeLayout(false);
        }
    }
}
