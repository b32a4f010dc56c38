using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.AFSystemTray
{
   /// <summary>
   /// Summary description for AboutForm.
   /// </summary>
   public class AboutForm : Form
   {
      /// <summary>
      /// Shared by every instance; only the two link handlers write to it, to record a failed
      /// launch.
      /// </summary>
      private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(AboutForm));

      private IContainer components;
      private Label label_Title2;
      private Button button_Ok;
      private Label label_Copyright;
      private Label label_Version;
      private LinkLabel linkLabel_JalvotroDotOrg;
      private PictureBox pictureBox_Logo;
      private LinkLabel linkLabel_Email;

      public AboutForm()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         // Replaces the designer text with the year at construction. No space is added between the
         // two resources, so AboutBox_CpyRt must carry its own.
         label_Copyright.Text = String.Format("© {0}{1} {2}",
            Properties.Resources.AboutBox_CpyRt,
            DateTime.Now.Year,
            Properties.Resources.AboutBox_Company);

         // Overwrites the designer placeholder text with whatever
         // AFConvertUtil.AssemblyVersionToString returns when the form is built.
         label_Version.Text = "Version: " + AFConvertUtil.AssemblyVersionToString();

         // Runs after InitializeComponent, which sets TabStop true on both links; moving it
         // earlier lets that setting win and Tab would stop on them.
         linkLabel_JalvotroDotOrg.TabStop = false;
         linkLabel_Email.TabStop = false;
      }

      /// <summary>
      /// Runs on Load, after the constructor, so Select acts on a control that already exists.
      /// </summary>
      private void AboutForm_Load(object sender, EventArgs e)
      {
         //////////////////////////////////////////////////////////////////////
         //   Set focus to the OK button by default.
         //
         button_Ok.Select();
      }

      private void button_Ok_Click(object sender, EventArgs e)
      {
         // The button's DialogResult of Cancel already ends a modal ShowDialog; Close also ends
         // the form when it is shown without ShowDialog.
         Close();
      }

      private void linkLabel_Email_Clicked(object sender,
         LinkLabelLinkClickedEventArgs e)
      {
         // A failed launch is only logged, so the dialog stays open.
         try
         {
            Process.Start("https://support.company.example");
         }
         catch (Exception eX)
         {
            log.Error("Error starting default email client", eX);
         }
      }

      private void linkLabel_JalvotroDotOrg_Clicked(object sender,
         LinkLabelLinkClickedEventArgs e)
      {
         // As for the email link, a failed launch is only logged.
         try
         {
            Process.Start("https://www.company.example");
         }
         catch (Exception eX)
         {
            log.Error("Error starting the web browser", eX);
         }
      }

      /// <summary>
      /// The base call runs whether or not components is set, so child controls are still released.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // InitializeComponent never assigns components, so it stays null here.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
         label_Title2 = new Label();
         button_Ok = new Button();
         label_Copyright = new Label();
         label_Version = new Label();
         linkLabel_JalvotroDotOrg = new LinkLabel();
         pictureBox_Logo = new PictureBox();
         linkLabel_Email = new LinkLabel();
         ((ISupportInitialize)(pictureBox_Logo)).BeginInit();
         SuspendLayout();
         //
         // label_Title2
         //
         label_Title2.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
         label_Title2.Location = new Point(10, 12);
         label_Title2.Name = "label_Title2";
         label_Title2.Size = new Size(430, 22);
         label_Title2.TabIndex = 1;
         label_Title2.Text = "SeldaNor Dashboard";
         label_Title2.TextAlign = ContentAlignment.MiddleCenter;
         //
         // button_Ok
         //
         button_Ok.DialogResult = DialogResult.Cancel;
         button_Ok.Location = new Point(188, 251);
         button_Ok.Name = "button_Ok";
         button_Ok.Size = new Size(75, 23);
         button_Ok.TabIndex = 6;
         button_Ok.Text = "OK";
         button_Ok.UseVisualStyleBackColor = true;
         button_Ok.Click += new EventHandler(button_Ok_Click);
         //
         // label_Copyright
         //
         label_Copyright.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         label_Copyright.Location = new Point(10, 44);
         label_Copyright.Name = "label_Copyright";
         label_Copyright.Size = new Size(430, 17);
         label_Copyright.TabIndex = 2;
         label_Copyright.Text = "Copyright 2006-2015 Example Company, Inc.";
         label_Copyright.TextAlign = ContentAlignment.MiddleCenter;
         //
         // label_Version
         //
         label_Version.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         label_Version.Location = new Point(10, 65);
         label_Version.Name = "label_Version";
         label_Version.Size = new Size(430, 17);
         label_Version.TabIndex = 3;
         label_Version.Text = "Version:  1.0.0";
         label_Version.TextAlign = ContentAlignment.MiddleCenter;
         //
         // linkLabel_JalvotroDotOrg
         //
         linkLabel_JalvotroDotOrg.AutoSize = true;
         linkLabel_JalvotroDotOrg.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         linkLabel_JalvotroDotOrg.Location = new Point(178, 224);
         linkLabel_JalvotroDotOrg.Name = "linkLabel_JalvotroDotOrg";
         linkLabel_JalvotroDotOrg.Size = new Size(94, 16);
         linkLabel_JalvotroDotOrg.TabIndex = 5;
         linkLabel_JalvotroDotOrg.TabStop = true;
         linkLabel_JalvotroDotOrg.Text = "www.company.example";
         linkLabel_JalvotroDotOrg.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_JalvotroDotOrg_Clicked);
         //
         // pictureBox_Logo
         //
         pictureBox_Logo.Image = ((Image)(resources.GetObject("pictureBox_Logo.Image")));
         pictureBox_Logo.Location = new Point(160, 99);
         pictureBox_Logo.Name = "pictureBox_Logo";
         pictureBox_Logo.Size = new Size(130, 91);
         pictureBox_Logo.SizeMode = PictureBoxSizeMode.StretchImage;
         pictureBox_Logo.TabIndex = 7;
         pictureBox_Logo.TabStop = false;
         //
         // linkLabel_Email
         //
         linkLabel_Email.AutoSize = true;
         linkLabel_Email.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         linkLabel_Email.Location = new Point(169, 206);
         linkLabel_Email.Name = "linkLabel_Email";
         linkLabel_Email.Size = new Size(113, 16);
         linkLabel_Email.TabIndex = 4;
         linkLabel_Email.TabStop = true;
         linkLabel_Email.Text = "support.company.example";
         linkLabel_Email.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_Email_Clicked);
         //
         // AboutForm
         //
         AcceptButton = button_Ok;
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = button_Ok;
         ClientSize = new Size(450, 281);
         Controls.Add(linkLabel_Email);
         Controls.Add(pictureBox_Logo);
         Controls.Add(linkLabel_JalvotroDotOrg);
         Controls.Add(label_Version);
         Controls.Add(label_Copyright);
         Controls.Add(button_Ok);
         Controls.Add(label_Title2);
         FormBorderStyle = FormBorderStyle.Fixed3D;
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "AboutForm";
         ShowInTaskbar = false;
         SizeGripStyle = SizeGripStyle.Hide;
         StartPosition = FormStartPosition.Manual;
         Text = "About ZalnoNor";
         Load += new EventHandler(AboutForm_Load);
         ((ISupportInitialize)(pictureBox_Logo)).EndInit();
         ResumeLayout(false);
         PerformLayout();
      }
   }
}
