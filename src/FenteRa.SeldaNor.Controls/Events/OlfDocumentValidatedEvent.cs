using System;

namespace FenteRa.SeldaNor.Controls.Events
{
    /// <summary>
    /// Delegate signature used for the Validated event to the <see cref="SeldaNor.TabOlfComments"/>
    /// </summary>
    public delegate void OlfDocumentValidatedEventHandler(object sender, OlfDocumentValidatedEventArgs e);

    /// <summary>
    /// Event argument class used for the Validated event.
    /// </summary>
    public class OlfDocumentValidatedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries no data; raising it signals that an OLF document passed validation.
        /// </summary>
        public OlfDocumentValidatedEventArgs()
            : base()
        {
        }
    }
}
