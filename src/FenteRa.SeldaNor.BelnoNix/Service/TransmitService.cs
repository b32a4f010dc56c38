/*
 * Base for transmit services: callers set these folder and retry properties, then call Run, which
 * each subclass implements with its own transmit logic.
 */
namespace FenteRa.SeldaNor.BelnoNix.Service
{
public abstract class TransmitService
{
  public string DashboardSettingsFolder { get; set; }

  public string AFSettingsFolder { get; set; }

  public string WatchFolder { get; set; }

  public bool RetryTransmitOnError { get; set; }

  public string RetryFolder { get; set; }

  public bool RetryInProgress { get; set; }

  public int MaxRetryAttemptsPerFile { get; set; }

  public int MaxRetryFileAge { get; set; }

  public string FailFolder { get; set; }

  public abstract void Run();
}
}
