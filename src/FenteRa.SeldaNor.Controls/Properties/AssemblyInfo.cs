using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("FenteRa.SeldaNor.Controls")]
[assembly: AssemblyDescription("SeldaNor controls and dialogs")]
[assembly: AssemblyProduct("SeldaNor")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
