using System;
using System.Collections.Generic;
using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
    /// Occurs when the TRS case is found for the TRS user.
	/// </summary>
	/// <param name="sender">The <see cref="SeldaNor.TabTrsComments"/> that caused the event.</param>
	/// <param name="e">Event arguments.</param>
	public delegate void TrsCaseFoundEventHandler(object sender, TrsCaseFoundEventArgs e);

	/// <summary>
	/// Event args for <see cref=".TrsCaseFoundEventArgs"/>.
	/// </summary>
    public class TrsCaseFoundEventArgs : EventArgs
	{
        /// <summary>
        /// EvidenceItems and TrsCase are not set here and stay null until assigned.
        /// </summary>
        public TrsCaseFoundEventArgs() : base()
		{
			// Stays false unless a handler marks the case as found.
			Handled = false;
		}

		/// <summary>
		/// True: event has been handled, case was found .
		/// </summary>
		public bool Handled { get; set; }

		/// <summary>
        /// List of <see cref="PredefinedEvidenceItem"/>
		/// </summary>
        public List<PredefinedEvidenceItem> EvidenceItems { get; set; }

		/// <summary>
        /// The TRS Case that was clicked.
        /// </summary>
        public TrsArbitrationCase TrsCase { get; set; }		
	}
}
