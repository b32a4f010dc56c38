using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("FenteRa.SeldaNor.DortaRen")]
[assembly: AssemblyDescription("SeldaNor core library")]
[assembly: AssemblyProduct("SeldaNor")]
[assembly: ComVisible(false)]
[assembly: Guid("6f0c3a52-8d1e-4b7a-9c25-3e4f7b1d2a60")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
