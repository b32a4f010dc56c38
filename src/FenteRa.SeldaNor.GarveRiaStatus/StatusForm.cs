/*
 * Shows a marquee progress dialog while a scan runs and lets the user cancel it through a named
 * event. The constructor opens that event by name with modify-state access, and the Cancel button
 * signals it. The FormClosed handler closes the handle again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.GarveRiaStatus
{
    /// <summary>
    /// Shows that a scan is running. Cancel signals the named event that ScannerApi polls between pages;
    /// GarveRia ends this process when the scan is over.
    /// </summary>
    public class StatusForm : Form
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(StatusForm));

        /// <summary>
        /// Name of the manual-reset event created by ScannerApi.
        /// </summary>
        public static readonly string CANCEL_EVENT_NAME = "D584D764-CDD2-4DD8-8ACA-ED131F926F72";
        private static readonly uint EVENT_MODIFY_STATE = 0x0002;

        private readonly IntPtr cancelEvent;
        private Label label_Status;
        private ProgressBar progressBar_Scan;
        private Button button_Cancel;

        public StatusForm(Point? position)
        {
            InitializeComponent();
            // This must run after InitializeComponent, which sets CenterScreen; setting Manual
            // here overrides that. With no position the dialog stays centred.
            if (position.HasValue)
            {
                StartPosition = FormStartPosition.Manual;
                Location = position.Value;
            }
            // When the event cannot be opened the form still shows, and a later Cancel passes the
            // zero handle on to SetEvent.
            cancelEvent = ProcessUtil.OpenEvent(EVENT_MODIFY_STATE, false, CANCEL_EVENT_NAME);
            if (cancelEvent == IntPtr.Zero)
            {
                log.Error("Could not open the scan cancel event");
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            if (ProcessUtil.SetEvent(cancelEvent))
            {
                label_Status.Text = "Cancelling the scan...";
                // Disabling the button after a successful signal keeps the event from being set
                // again.
                button_Cancel.Enabled = false;
            }
            else
            {
                log.Error("Could not signal the scan cancel event");
            }
        }

        private void StatusForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ProcessUtil.CloseHandle(cancelEvent);
        }

        private void InitializeComponent()
        {
            label_Status = new Label();
            progressBar_Scan = new ProgressBar();
            button_Cancel = new Button();
            SuspendLayout();
            //
            // label_Status
            //
            label_Status.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label_Status.Location = new Point(12, 12);
            label_Status.Name = "label_Status";
            label_Status.Size = new Size(296, 20);
            label_Status.Text = "Scanning Document...Please Wait!";
            //
            // progressBar_Scan
            //
            progressBar_Scan.Location = new Point(12, 38);
            progressBar_Scan.Name = "progressBar_Scan";
            progressBar_Scan.Size = new Size(296, 18);
            progressBar_Scan.Style = ProgressBarStyle.Marquee;
            //
            // button_Cancel
            //
            button_Cancel.Location = new Point(233, 66);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(75, 23);
            button_Cancel.TabIndex = 0;
            button_Cancel.Text = "Cancel";
            button_Cancel.UseVisualStyleBackColor = true;
            button_Cancel.Click += new EventHandler(button_Cancel_Click);
            //
            // StatusForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label_Status);
            Controls.Add(progressBar_Scan);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(320, 100);
            // after ClientSize: Mono otherwise takes a caption's height off the client area
            ControlBox = false;
            Name = "StatusForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "GarveRia - Scanning";
            TopMost = true;
            FormClosed += new FormClosedEventHandler(StatusForm_FormClosed);
            ResumeLayout(false);
        }
    }
}
