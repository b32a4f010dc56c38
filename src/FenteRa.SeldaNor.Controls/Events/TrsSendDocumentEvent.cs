/*
 * Carries the TRS case, evidence files and predefined evidence to handlers of
 * TrsSendDocumentEventHandler. DocumentSent and CloseApplication are settable, so the raiser can
 * read them after the handlers return.
 */
using System;
using System.Collections.Generic;
using FenteRa.SeldaNor.Controls.Model;
using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Occurs when a TRS document is to be sent.
	/// </summary>
	public delegate void TrsSendDocumentEventHandler(object sender, TrsSendDocumentEventArgs e);

	/// <summary>
	/// Event arguments for the <see cref="TrsSendDocumentEventHandler"/> event.
	/// </summary>
	public class TrsSendDocumentEventArgs : EventArgs
	{
		public TrsArbitrationCase TrsCase { get; set; }
		public List<EvidenceFile> EvidenceFiles { get; set; }
		public PredefinedEvidenceItem PredefinedEvidence { get; set; }
		public List<PredefinedEvidenceItem> AllPredefinedEvidence { get; set; }
		public List<EvidenceItem> EvidenceItems { get; set; }
		public bool DocumentSent { get; set; }
		public bool CloseApplication { get; set; }

        /// <summary>
        /// EvidenceFiles starts as an empty list. EvidenceItems stays null and CloseApplication
        /// stays false, because the constructor never assigns them.
        /// </summary>
        public TrsSendDocumentEventArgs() : base()
		{
			EvidenceFiles = new List<EvidenceFile>();
			TrsCase = null;
			PredefinedEvidence = null;
			DocumentSent = false;
			AllPredefinedEvidence = null;
		}
	}
}
