using System;

namespace FenteRa.SeldaNor.GarveRia.Event
{
    /// <summary>
    /// Occurs after a page was acquired.
    /// </summary>
    public delegate void ScanAcquiredEventHandler(object sender, ScanAcquiredEventArgs e);

    /// <summary>
    /// Event args for a page that was acquired
    /// </summary>
    public class ScanAcquiredEventArgs : EventArgs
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
