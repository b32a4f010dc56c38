using System;
using System.Reflection;

namespace FenteRa.SeldaNor.DortaRen
{
    public static class AFConvertUtil
    {
        /// <summary>
        /// Version of the running program, e.g. "1.0.0.0".
        /// </summary>
        public static string AssemblyVersionToString()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(AFConvertUtil).Assembly;
            return assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// Version of the SeldaNor product (its core library) as sent to the server, with the
        /// build number padded to three digits, e.g. "1.0.005".
        /// </summary>
        public static string MainAppVersionToString()
        {
            Version version = typeof(AFConvertUtil).Assembly.GetName().Version;
            return version.Major + "." + version.Minor + "." + string.Format("{0:000}", version.Build);
        }
    }
}
