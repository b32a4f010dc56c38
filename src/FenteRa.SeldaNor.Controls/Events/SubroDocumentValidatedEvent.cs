/*
 * Declares a handler delegate and an EventArgs subclass with no members, so handlers receive only
 * the sender.
 */
using System;

namespace FenteRa.SeldaNor.Controls.Events
{
    public delegate void SubroDocumentValidatedEventHandler(object sender, SubroDocumentValidatedEventArgs e);

    public class SubroDocumentValidatedEventArgs : EventArgs
    {
        public SubroDocumentValidatedEventArgs()
            : base()
        {
        }
    }
}
