using System.Windows.Forms;
using FenteRa.SeldaNor.AFData;
using FenteRa.SeldaNor.AFProto.Client;
using FenteRa.SeldaNor.AFProto.Client.Admin;
using FenteRa.SeldaNor.AFProto.Client.Msgs;
using FenteRa.SeldaNor.AFProto.Client.Objs;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.Webcam;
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
