using System;
using System.Collections.Generic;
using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Event occurs when the control has retrieved any declared evidence added to the OLF case.
	/// </summary>
	/// <param name="sender">The <see cref="SeldaNor.TabOlfComments"/> or <see cref="SeldaNor.TabTrsOlfComments"/> that caused the event.</param>
	/// <param name="e">Event arguments.</param>
	public delegate void DeclaredEvidenceFoundEventHandler(object sender, DeclaredEvidenceFoundEventArgs e);

	/// <summary>
	/// Event args for <see cref=".DeclaredEvidenceFoundEvent"/>.
	/// </summary>
	public class DeclaredEvidenceFoundEventArgs : EventArgs
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public DeclaredEvidenceFoundEventArgs() : base()
		{
			// Handled stays false unless a handler adds the declared evidence, so the raiser can
			// tell nobody acted.
			Handled = false;
			// Empty rather than null, so handlers can append items directly; an empty list means
			// none was found.
			EvidenceItems = new List<DeclaredEvidenceItem>();
            // Set to the newly created OLF case for a new OLF, otherwise to the selected case.
            SelectedOlfCase = null;
		}

		/// <summary>
		/// True: event has been handled, declared evidence has been added.
		/// </summary>
		public bool Handled { get; set; }

		/// <summary>
		/// List of <see cref="DeclaredEvidenceItem"/>
		/// </summary>
		public List<DeclaredEvidenceItem> EvidenceItems { get; set; }
        /// <summary>
		/// Set Case to OLF created case in case of new OLF, selected OLF case otherwise
		/// </summary>
        public OlfArbitrationCase SelectedOlfCase { get; set; }
    }
}
