using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteRa.SeldaNor.DortaRen
{
    public static class ProgramInfo
    {
        /// <summary>
        /// The Guid attribute of the running program, or of this library when the program has none.
        /// </summary>
        public static string AssemblyGuid
        {
            get
            {
                var guid = (GuidAttribute)(Assembly.GetEntryAssembly()?.GetCustomAttribute(typeof(GuidAttribute))
                    ?? typeof(ProgramInfo).Assembly.GetCustomAttribute(typeof(GuidAttribute)));
                return guid == null ? string.Empty : guid.Value;
            }
        }
    }
}
