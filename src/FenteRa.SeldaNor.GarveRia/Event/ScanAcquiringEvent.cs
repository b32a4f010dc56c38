using System;

namespace FenteRa.SeldaNor.GarveRia.Event
{
    /// <summary>
    /// Occurs before a page is acquired.
    /// </summary>
    public delegate void ScanAcquiringEventHandler(object sender, ScanAcquiringEventArgs e);

    /// <summary>
    /// Event args for a page about to be acquired
    /// </summary>
    public class ScanAcquiringEventArgs : EventArgs
    {
        /// <summary>
        /// Number of the page (from 1).
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// Where the pages are taken from (feeder or glass).
        /// </summary>
        public ScannerMethodType ScanningMethod { get; set; }
    }
}
