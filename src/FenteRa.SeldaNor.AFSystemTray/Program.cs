using System;
using System.Net;
using System.Windows.Forms;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.DataGrid;
using FenteRa.SeldaNor.AFSystemTray.Properties;
using log4net;
using log4net.Config;
using System.Security.Principal;

namespace FenteRa.SeldaNor.AFSystemTray
{
	static class Program
	{
		private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(Program));

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Only the process that first creates the named mutex runs; a second launch falls
			// straight through and exits without showing anything.
			if (SingleInstance.Start())
			{
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
				// log4net is configured here, after the single-instance check, so a rejected
				// second launch writes no log.
				XmlConfigurator.Configure();

                log.Info("SeldaNor Dashboard (version " + AFConvertUtil.AssemblyVersionToString() + ")");

				// show mutex scope
				log.Info("Mutex scope = " + Settings.Default.MutexScope);

				// show supported security protocols
				log.Info("Security Protocol = " + ServicePointManager.SecurityProtocol.ToString());

                // START Context App: no forms should be instanciated/shown before SysTrayApplicationContext constructor is called
				Application.Run(new SysTrayApplicationContext()); // run an application context instead of form
                // Application.Run returns only after Application.Exit, so the mutex is released on
                // the thread that acquired it in Start.
                log.Info("Application Main() exiting");
                SingleInstance.Stop();
                SingleInstance.Dispose();
            }
		}
	}
}
