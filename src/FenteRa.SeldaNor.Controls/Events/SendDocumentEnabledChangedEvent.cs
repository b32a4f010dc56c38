using System;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Delegate for the send document enabled changed event.
	/// </summary>
	/// <param name="sender">The <see cref="TabOlfComments"/> or <see cref="TabSubroComments"/> that caused the event.</param>
	/// <param name="e">Event arguments.</param>
	public delegate void SendDocumentEnabledChangedEventHandler(object sender, SendDocumentEnabledChangedEventArgs e);

	/// <summary>
	/// Event args for <see cref=".SendDocumentEnabledChangedEventArgs"/>
	/// </summary>
	public class SendDocumentEnabledChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public SendDocumentEnabledChangedEventArgs()
		{
		}

		/// <summary>
		/// Not set in the constructor, so it is false unless the raiser assigns it.
		/// </summary>
		public bool Enabled { get; set; }
	}
}
