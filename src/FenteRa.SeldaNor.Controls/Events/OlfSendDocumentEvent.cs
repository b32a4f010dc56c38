using System;
using System.Collections.Generic;
using FenteRa.SeldaNor.Controls.Model;
using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Occurs when an OLF document is to be sent.
	/// </summary>
	public delegate void OlfSendDocumentEventHandler(object sender, OlfSendDocumentEventArgs e);

	/// <summary>
	/// Event args for OLF SendOlfDocument event.
	/// </summary>
	public class OlfSendDocumentEventArgs : EventArgs
	{
		/// <summary>
		/// Evidence files to send with the OLF document; the constructor sets an empty list, never
		/// null.
		/// </summary>
		public List<EvidenceFile> EvidenceFiles { get; set; }

		public OlfArbitrationCase OlfCase {get; set; }

        public OlfSendDocumentEventArgs() : base()
		{
			EvidenceFiles = new List<EvidenceFile>();
			// No case is attached until the raiser assigns one.
			OlfCase = null;
		}
	}
}
