using System;

namespace FenteRa.SeldaNor.GarveRia.Event
{
    /// <summary>
    /// Occurs before the scan operation starts.
    /// </summary>
    public delegate void ScanStartingEventHandler(object sender, ScanStartingEventArgs e);

    /// <summary>
    /// Event args for the start of a scan
    /// </summary>
    public class ScanStartingEventArgs : EventArgs
    {
        /// <summary>
        /// Where the pages are taken from (feeder or glass).
        /// </summary>
        public ScannerMethodType ScanningMethod { get; set; }
    }
}
