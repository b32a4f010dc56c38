using System;
using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.Controls.Events
{
	/// <summary>
	/// Occurs when the application has switch between it's domains.
	/// </summary>
	/// <param name="sender">The last <see cref="AppDomainControl"/> that was controling the domain.</param>
	/// <param name="e">Event arguments.</param>
	public delegate void DomainChangedEventHandler(object sender, DomainChangedEventArgs e);
	
	/// <summary>
	/// Event args for domain change
	/// </summary>
	public class DomainChangedEventArgs: EventArgs
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public DomainChangedEventArgs()
		{
			// UNKNOWN marks that no domain was set; the raiser must assign Domain before firing.
			Domain = ApplicationDomain.UNKNOWN;
		}

		/// <summary>
		/// The current domain.
		/// </summary>
		public ApplicationDomain Domain { get; set; }

	}
}
