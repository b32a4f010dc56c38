using System;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Occurs when an evidence file is deleted from the clients filesystem.
	/// </summary>
	/// <param name="sender">The <see cref="TabEvidenceFile"/> that caused the event.</param>
	/// <param name="e">Event arguments.</param>
	public delegate void EvidenceFileDeletedEventHandler(object sender, EvidenceFileDeletedEventArgs e);

	/// <summary>
	/// Event args for <see cref=".EvidenceFileDeletedEvent"/>
	/// </summary>
	public class EvidenceFileDeletedEventArgs : EventArgs
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public EvidenceFileDeletedEventArgs()
		{
		}

		/// <summary>
		/// Ctor.
		/// </summary>
		/// <param name="filename">File that was deleted.</param>
		public EvidenceFileDeletedEventArgs(string filename)
            : this()
		{
			// Chains to the parameterless constructor first, so any defaults it sets are in place
			// before Filename.
			Filename = filename;
		}

		/// <summary>
		/// File that was deleted.
		/// </summary>
		public string Filename { get; set; }
	}
}
