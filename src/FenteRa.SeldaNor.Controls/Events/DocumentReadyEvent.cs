using System;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Occurs when the client is about to send a document to FenteRa.
	/// </summary>
	/// <param name="sender">The user control that caused the event.</param>
	/// <param name="e">Event arguments, <see cref="DocumentReadyEventArgs"/>.</param>
	public delegate void OlfDocumentReadyEventHandler(object sender, DocumentReadyEventArgs e);

	/// <summary>
	/// Occurs when the client is about to send a document to FenteRa.
	/// </summary>
	/// <param name="sender">The user control that caused the event.</param>
	/// <param name="e">Event arguments, <see cref="DocumentReadyEventArgs"/>.</param>
	public delegate void SubroDocumentReadyEventHandler(object sender, DocumentReadyEventArgs e);

	/// <summary>
	/// Occurs when the client is about to send a document to FenteRa.
	/// </summary>
	/// <param name="sender">The user control that caused the event.</param>
	/// <param name="e">Event arguments, <see cref="DocumentReadyEventArgs"/>.</param>
	public delegate void TrsDocumentReadyEventHandler(object sender, DocumentReadyEventArgs e);

	/// <summary>
	/// Event args for document ready events.
	/// </summary>
	public class DocumentReadyEventArgs : EventArgs
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public DocumentReadyEventArgs() : base()
		{
			// Sending goes ahead unless a handler sets CancelSend.
			CancelSend = false;
			// Defaults to true, so the application closes after sending unless a handler opts out
			// by setting false.
			CloseApplication = true;
			// UNKNOWN until the raiser states whether the document is OLF, TRS or subro.
			ApplicationType = ApplicationType.UNKNOWN; 
		}

		/// <summary>
		/// True: do not send document to forums webserver.
		/// </summary>
		public bool CancelSend { get; set; }

		/// <summary>
		/// True: close the application when document has been sent.
		/// </summary>
		public bool CloseApplication { get; set; }

		/// <summary>
		/// Type of application sending document, i.e. OLF, TRS or subro.
		/// </summary>
		public ApplicationType ApplicationType { get; set; }

		/// <summary>
		/// Information about the outlook email used to send the document
		/// </summary>
		public AFDocumentMetaData DocumentMetaData { get; set; }
	}
}
