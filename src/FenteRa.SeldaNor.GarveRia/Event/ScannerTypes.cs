namespace FenteRa.SeldaNor.GarveRia.Event
{
    /// <summary>
    /// Where the scanner takes the pages from.
    /// </summary>
    public enum ScannerMethodType
    {
        Feeder,
        Glass
    }

    /// <summary>
    /// State of the default scanner.
    /// </summary>
    public enum ScannerStateType
    {
        Ok,
        NoScanners,
        Error,
        Invalid
    }
}
