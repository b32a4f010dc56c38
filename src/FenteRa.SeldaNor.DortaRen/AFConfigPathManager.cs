/*
 * Holds one static instance whose private constructor reads the user roaming data folder from
 * settings rooted at the application base directory and logs it; the folder property stays
 * writable afterwards.
 */
using System;
using System.Web;

namespace FenteRa.SeldaNor.DortaRen
{
	public class AFConfigPathManager
	{
		private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(AFConfigPathManager));

		private static readonly AFConfigPathManager instance = new AFConfigPathManager();

		public string SeldaNorRoamingDataFolder { get; set; }

		private AFConfigPathManager()
		{
			AFConfigSettings settings = new AFConfigSettings(AppDomain.CurrentDomain.BaseDirectory);
			SeldaNorRoamingDataFolder = settings.UserRoamingDataFolder;

			AFConfigPathManager.log.Info("-->AFConfigPathManager.SeldaNorRoamingDataFolder set to \""
				+ SeldaNorRoamingDataFolder + "\"");
		}
		public static AFConfigPathManager Instance
		{
			get
			{
				return instance;
			}
		}
	}
}
