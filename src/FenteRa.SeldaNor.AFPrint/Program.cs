/*
 * Starts the AFPrint process by setting up WinForms rendering and log4net, logging the assembly
 * version, then running MainForm with the raw arguments until it closes.
 */
using System;
using System.Windows.Forms;

using FenteRa.SeldaNor.DortaRen;
using log4net.Config;

namespace FenteRa.SeldaNor.AFPrint
{
    static class Program
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(Program));

        /// <summary>
        /// The main entry point for the application: <c>afprint.exe &lt;properties&gt; &lt;guid&gt; ["files|"]</c>.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Logging is configured before MainForm is built, because its constructor logs bad
            // arguments.
            XmlConfigurator.Configure();
            log.Info("SeldaNor AFPrint (version " + AFConvertUtil.AssemblyVersionToString() + ")");
            Application.Run(new MainForm(args));
        }
    }
}
