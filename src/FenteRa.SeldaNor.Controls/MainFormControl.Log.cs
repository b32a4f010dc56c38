using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;
using Dynatrace.OpenKit.API;
namespace FenteRa.SeldaNor.Controls {
  public partial class MainFormControl : UserControl {

    /// <summary>
    /// One logger for every MainFormControl instance, keyed by type.
    /// </summary>
    private static readonly SanitizerLogger log =
        SanitizerLogger.GetLogger(typeof(MainFormControl));
  }
}
