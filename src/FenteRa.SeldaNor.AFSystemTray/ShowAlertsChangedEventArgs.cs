using System;

namespace FenteRa.SeldaNor.AFSystemTray
{
	/// <summary>
	/// use only for display toast popups
	/// </summary>
	public class ShowAlertsChangedEventArgs : EventArgs
	{
		#region Constructors

		/// <summary>
		/// The parameterless form leaves toast popups turned off.
		/// </summary>
		public ShowAlertsChangedEventArgs()
		{
			ShowAlerts = false;
		}

		public ShowAlertsChangedEventArgs(bool val)
		{
			ShowAlerts = val;
		}

		#endregion

		public bool ShowAlerts { get; set; }
	}
}
