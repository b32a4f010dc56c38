using System;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Occurs when processing of an OLF document has ended.
	/// </summary>
	public delegate void OlfDocumentProcessingEndEventHandler(object sender, DocumentProcessingEndEventArgs e);

	/// <summary>
	/// Shares DocumentProcessingEndEventArgs with the OLF and TRS variants, so all three report
	/// cancellation the same way.
	/// </summary>
	public delegate void SubroDocumentProcessingEndEventHandler(object sender, DocumentProcessingEndEventArgs e);

	/// <summary>
	/// Event arg class for delegate used when generating a document has finished. 
	/// </summary>
	public class DocumentProcessingEndEventArgs : EventArgs
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public DocumentProcessingEndEventArgs()
		{
			// Defaults to a completed send; a handler sets it when the user cancels submission.
			SendCancelled = false;
		}

		/// <summary>
		/// True: user cancelled the submission of the document.
		/// </summary>
		public bool SendCancelled { get; set; }
	}
}
