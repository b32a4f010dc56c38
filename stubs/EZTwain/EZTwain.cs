// Stand-in for the Dosadi EZTwain TWAIN toolkit (vendor DLL + its C# declarations) and the TWAIN scanner behind it:
// only the members GarveRia's ScannerApi calls. One virtual TWAIN source with a document feeder and one-pass duplex,
// listed, selectable and answering its capabilities. The vendor key is a licence: no key is accepted here, the toolkit
// never reports itself as registered, so Acquire refuses with its error code and text (the scan ends on its error path).
using System;
using System.IO;
using System.Windows.Forms;

namespace FenteRa.SeldaNor.GarveRia.Scanner.Dosadi
{
    public static class EZTwain
    {
        /// <summary>Name of the one virtual source.</summary>
        public const string VIRTUAL_SOURCE = "Virtual TWAIN Scanner (Feeder, Duplex)";

        /// <summary>Error codes of this stand-in.</summary>
        public const int EZTEC_NO_SOURCE = 10;
        public const int EZTEC_FILE = 11;
        public const int EZTEC_BAD_DIB = 12;
        public const int EZTEC_NOT_REGISTERED = 60;

        private static readonly string[] sources = { VIRTUAL_SOURCE };
        private static string defaultSource = VIRTUAL_SOURCE;
        private static int nextSource;
        private static int state = 1;
        private static bool registered;
        private static int errorCode;
        private static string errorText = string.Empty;
        private static string multipageFile;

        // the open source's capabilities that are read back; the other settings are accepted and not kept
        private static bool feederSelected;
        private static double xResolution = 100.0D, threshold = 128.0D;

        private static bool SourceOpen
        {
            get { return state >= 4; }
        }

        // setup
        public static void LogFile(int level) { }

        public static void SetVendorKey(string vendorName, int key)
        {
            // No key is valid for this stand-in: the toolkit stays unregistered.
            registered = false;
        }

        public static void SetAppTitle(string title) { }
        public static void SetHideUI(bool hide) { }
        public static void SetIndicators(bool show) { }
        public static void SetJpegQuality(int quality) { }
        public static void SetAutoDeskew(int mode) { }

        // sources
        public static string DefaultSourceName()
        {
            OpenManager();
            return defaultSource;
        }

        public static bool GetSourceList()
        {
            OpenManager();
            nextSource = 0;
            return sources.Length > 0;
        }

        /// <summary>Next name of the list made by GetSourceList; "" at the end.</summary>
        public static string NextSourceName()
        {
            return nextSource < sources.Length ? sources[nextSource++] : string.Empty;
        }

        /// <summary>The Select Source dialog: true when the user picked a source, which becomes the default.</summary>
        public static bool SelectImageSource(IntPtr hwnd)
        {
            OpenManager();
            using (Form dialog = new Form())
            using (ListBox list = new ListBox())
            using (Button select = new Button())
            using (Button cancel = new Button())
            {
                dialog.Text = "Select Source";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = dialog.MaximizeBox = dialog.ShowInTaskbar = false;
                dialog.ClientSize = new System.Drawing.Size(320, 170);
                list.SetBounds(10, 10, 300, 115);
                list.Name = "listBox_Sources";
                list.Items.AddRange(sources);
                list.SelectedItem = defaultSource;
                select.SetBounds(154, 135, 75, 25);
                select.Text = "Select";
                select.DialogResult = DialogResult.OK;
                cancel.SetBounds(235, 135, 75, 25);
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                dialog.Controls.AddRange(new Control[] { list, select, cancel });
                dialog.AcceptButton = select;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog(Control.FromHandle(hwnd)) != DialogResult.OK || list.SelectedItem == null)
                {
                    return false;
                }
                defaultSource = (string)list.SelectedItem;
                return true;
            }
        }

        public static bool OpenDefaultSource()
        {
            OpenManager();
            if (Array.IndexOf(sources, defaultSource) < 0)
            {
                RecordError(EZTEC_NO_SOURCE, "Could not open the default source: " + defaultSource);
                return false;
            }
            // a new session starts without a pending error and with the source's defaults
            errorCode = 0;
            errorText = string.Empty;
            feederSelected = false;
            state = 4;
            return true;
        }

        public static void CloseSource()
        {
            if (SourceOpen)
            {
                state = 3;
            }
        }

        public static string SourceName()
        {
            return SourceOpen ? defaultSource : string.Empty;
        }

        /// <summary>TWAIN state: 1 nothing loaded, 3 source manager open, 4 source open (6 would be transfer ready).</summary>
        public static int State() { return state; }

        // errors
        public static int LastErrorCode() { return errorCode; }
        public static string LastErrorText() { return errorText; }

        /// <summary>Records an error. The first error stays until a new session (OpenDefaultSource) clears it.</summary>
        public static void RecordError(int code, string text)
        {
            if (errorCode == 0)
            {
                errorCode = code;
                errorText = text ?? string.Empty;
            }
        }

        // capabilities of the open source
        /// <summary>0 no duplex, 1 one-pass duplex, -1 no source open.</summary>
        public static int GetDuplexSupport() { return SourceOpen ? 1 : -1; }

        public static bool SetPaperSize(int size) { return Cap(() => { }); }
        public static bool SetUnits(int unit) { return Cap(() => { }); }
        public static bool SetResolution(double dpi) { return Cap(() => xResolution = dpi); }
        public static bool SetXResolution(double dpi) { return Cap(() => xResolution = dpi); }
        public static bool SetYResolution(double dpi) { return Cap(() => { }); }
        public static double GetCurrentResolution() { return SourceOpen ? xResolution : -1.0D; }
        public static bool SetPixelType(int type) { return Cap(() => { }); }
        public static bool SetBitDepth(int depth) { return Cap(() => { }); }
        public static double GetCurrentThreshold() { return SourceOpen ? threshold : -1.0D; }
        public static bool SetThreshold(double value) { return Cap(() => threshold = value); }
        public static bool SetXferCount(int count) { return Cap(() => { }); }
        public static bool SetMultiTransfer(bool multi) { return true; }

        // feeder
        public static bool HasFeeder() { return SourceOpen; }
        public static bool IsFeederSelected() { return SourceOpen && feederSelected; }
        public static bool SelectFeeder(bool feeder) { return Cap(() => feederSelected = feeder); }
        /// <summary>The virtual feeder always holds paper.</summary>
        public static bool IsFeederLoaded() { return SourceOpen && feederSelected; }
        public static bool SetAutoFeed(bool on) { return Cap(() => { }); }
        public static bool SetAutoScan(bool on) { return Cap(() => { }); }
        public static bool EnableDuplex(bool on) { return Cap(() => { }); }

        // acquisition and files
        /// <summary>Acquires one page as a DIB handle. Refused (zero handle) while the toolkit is not registered.</summary>
        public static IntPtr Acquire(IntPtr hwnd)
        {
            if (!SourceOpen && !OpenDefaultSource())
            {
                return IntPtr.Zero;
            }
            if (!registered)
            {
                RecordError(EZTEC_NOT_REGISTERED, "EZTwain is not registered: no valid vendor key, acquisition refused");
            }
            return IntPtr.Zero;
        }

        /// <summary>Creates the multipage file that DibWritePage appends to; 0 on success.</summary>
        public static int BeginMultipageFile(string fileName)
        {
            try
            {
                File.WriteAllBytes(fileName, new byte[0]);
                multipageFile = fileName;
                return 0;
            }
            catch (Exception ex)
            {
                RecordError(EZTEC_FILE, "Could not create " + fileName + ": " + ex.Message);
                return -1;
            }
        }

        public static int DibWritePage(IntPtr hdib) { return NoDib(hdib); }

        public static int EndMultipageFile()
        {
            multipageFile = null;
            return 0;
        }

        /// <summary>The virtual source does no deskew itself: 0 (-1 with no source open).</summary>
        public static int GetAutoDeskew() { return SourceOpen ? 0 : -1; }

        // No DIB is ever handed out (Acquire is refused), so every handle given here is unknown.
        public static IntPtr DIB_AutoDeskew(IntPtr hdib, int mode) { NoDib(hdib); return IntPtr.Zero; }
        public static int DIB_AutoContrast(IntPtr hdib) { return NoDib(hdib); }
        public static void DIB_Free(IntPtr hdib) { }
        public static int DIB_XResolution(IntPtr hdib) { return NoDib(hdib); }
        public static int DIB_YResolution(IntPtr hdib) { return NoDib(hdib); }
        public static int DIB_Depth(IntPtr hdib) { return NoDib(hdib); }

        private static void OpenManager()
        {
            if (state < 3)
            {
                state = 3;
            }
        }

        private static bool Cap(Action set)
        {
            if (!SourceOpen)
            {
                RecordError(EZTEC_NO_SOURCE, "No source is open");
                return false;
            }
            set();
            return true;
        }

        private static int NoDib(IntPtr hdib)
        {
            RecordError(EZTEC_BAD_DIB, "Invalid DIB handle " + hdib);
            return -1;
        }
    }
}
