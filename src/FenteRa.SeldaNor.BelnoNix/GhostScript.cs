using System.Diagnostics;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.BelnoNix
{
    /// <summary>
    /// Runs Debian's Ghostscript (gs) to write a PDF with the GhostScript_PDFProfile and GhostScript_TimeOut settings.
    /// </summary>
    internal static class GhostScript
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(GhostScript));

        /// <summary>
        /// Writes input (PostScript or PDF) as the PDF output; returns gs's exit code, or -1 when gs could not be
        /// started or ran past the time-out (it is then killed).
        /// </summary>
        public static int PdfWrite(string input, string output, string extraOptions = "")
        {
            var startInfo = new ProcessStartInfo("gs", "-q -dNOPAUSE -dBATCH -dSAFER -sDEVICE=pdfwrite -dPDFSETTINGS=/"
                + Properties.Settings.Default.GhostScript_PDFProfile + extraOptions
                + " -sOutputFile=\"" + output + "\" \"" + input + "\"");
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            try
            {
                using (Process gs = Process.Start(startInfo))
                {
                    if (!gs.WaitForExit(Properties.Settings.Default.GhostScript_TimeOut))
                    {
                        gs.Kill();
                        log.Error("Ghostscript timed out writing " + output);
                        return -1;
                    }
                    return gs.ExitCode;
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                log.Error("Ghostscript could not be started", ex);
                return -1;
            }
        }
    }
}
