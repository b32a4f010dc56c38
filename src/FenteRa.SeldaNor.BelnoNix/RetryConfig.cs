namespace FenteRa.SeldaNor.BelnoNix
{
    /// <summary>
    /// Interval and number of attempts of one retry level
    /// </summary>
    public class RetryConfig
    {
        /// <summary>
        /// Timer interval in milliseconds for this level; used directly as a System.Timers.Timer
        /// interval.
        /// </summary>
        public int Interval { get; set; }

        public int Attempts { get; set; }
    }
}
