using System;
using System.Windows.Forms;
using log4net.Config;

namespace FenteRa.SeldaNor.AFSpoolFile
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. MainForm reads its file list from
        /// Environment.CommandLine ("exe|path1|path2|...") itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            XmlConfigurator.Configure();
            Application.Run(new MainForm());
        }
    }
}
