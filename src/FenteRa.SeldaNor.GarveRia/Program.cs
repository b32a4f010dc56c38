using System;
using System.Windows.Forms;
using log4net.Config;

namespace FenteRa.SeldaNor.GarveRia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. args[0] is the path of the properties file.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            XmlConfigurator.Configure();
            Application.Run(new MainForm(args));
        }
    }
}
