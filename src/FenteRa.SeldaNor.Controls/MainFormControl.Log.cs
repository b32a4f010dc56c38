using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using Dynatrace.OpenKit.API;
namespace FenteRa.SeldaNor.Controls {
  public partial class MainFormControl : UserControl {

    /// <summary>
    /// One logger for every MainFormControl instance, keyed by type; the cast assumes GetLogger
    /// hands back a SanitizerLogger and throws InvalidCastException at type load otherwise.
    /// </summary>
    private static readonly SanitizerLogger log =
        (SanitizerLogger)SanitizerLogger.GetLogger(typeof(MainFormControl));
  }
}
