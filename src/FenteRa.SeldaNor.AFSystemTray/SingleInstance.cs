using System;
using System.Threading;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.AFSystemTray.Properties;

namespace FenteRa.SeldaNor.AFSystemTray
{
	public static class SingleInstance
	{
		private static Mutex mutex = new Mutex();

        public static string MutexName {get; private set;}

		public static Boolean Start()
		{
			bool nowIsFirstInstance = false;

			// An unset or blank MutexScope falls back to Local, giving one instance per session;
			// the scope is used as the name prefix.
			string scope = Settings.Default.MutexScope ?? "Local";
			// trim
			if (scope.Trim() == string.Empty)
			{
				scope = "Local";
			}

			// Example: scope Local gives "Local\" followed by the assembly GUID.
			MutexName = string.Format("{0}\\{1}", scope, ProgramInfo.AssemblyGuid);

			// Requests initial ownership; nowIsFirstInstance is true only when this call created
			// the mutex. The unowned placeholder mutex is disposed first.
			mutex.Dispose();
			mutex = new Mutex(true, MutexName, out nowIsFirstInstance);

			return nowIsFirstInstance;
		}

		public static void Stop()
		{
			// Must run on the thread that called Start, or ReleaseMutex throws.
			mutex.ReleaseMutex();
		}

		public static void Dispose()
		{
			mutex.Dispose();
		}

	}
}
