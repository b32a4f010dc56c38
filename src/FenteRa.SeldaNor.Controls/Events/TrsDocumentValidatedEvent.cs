/*
 * Declares a handler delegate plus an EventArgs subclass with no members, so handlers receive only
 * the sender.
 */
using System;

namespace FenteRa.SeldaNor.Controls.Events
{
    public delegate void TrsDocumentValidatedEventHandler(object sender, TrsDocumentValidatedEventArgs e);

    public class TrsDocumentValidatedEventArgs : EventArgs
    {
        public TrsDocumentValidatedEventArgs() : base()
        {
        }
    }
}
