using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Occurs when a document has been successfully received by the forums webserver.
		/// </summary>
		/// <param name="appDomain">The application domain of the document, i.e. OLF or TRS.</param>
	/// <param name="appSubDomain">The application sub domain of the document, i.e. OLF comments or declaration.</param>
	public delegate void DocumentSentHandler(ApplicationDomain appDomain, ApplicationSubDomain appSubDomain);
}
