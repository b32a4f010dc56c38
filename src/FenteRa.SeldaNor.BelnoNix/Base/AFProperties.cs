using System.IO;

using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.Base
{
    /// <summary>
    /// Folders and state of the BelnoNix jobs. TempFolder and ArchiveFolder are subfolders of the
    /// roaming data folder, created when first asked for.
    /// </summary>
    public class AFProperties
    {
        private static readonly AFProperties instance = new AFProperties();

        public static AFProperties Instance
        {
            get { return instance; }
        }

        public string TempFolder
        {
            get { return DataSubFolder("Temp"); }
        }

        public string ArchiveFolder
        {
            get { return DataSubFolder("Archive"); }
        }

        /// <summary>
        /// Exit code of the last Ghostscript run (-1 when it did not run to an end).
        /// </summary>
        public int LastGhostScriptError { get; set; }

        private static string DataSubFolder(string name)
        {
            return Directory.CreateDirectory(Path.Combine(AFConfigPathManager.Instance.SeldaNorRoamingDataFolder, name)).FullName;
        }
    }
}
