using System;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Delegate for the select evidence event.
	/// </summary>
	/// <param name="sender">The <see cref="TabOlfComments"/> or <see cref="TabSubroComments"/> that caused the event.</param>
	/// <param name="e">Event arguments.</param>
	public delegate void SelectEvidenceEventHandler(object sender, SelectEvidenceEventArgs e);

	/// <summary>
	/// Event args for <see cref=".SelectEvidenceEvent"/>
	/// </summary>
	public class SelectEvidenceEventArgs : EventArgs
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public SelectEvidenceEventArgs()
		{
		}
	}
}
