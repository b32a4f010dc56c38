using System.Collections.Generic;

namespace FenteRa.SeldaNor.AFSpoolFile
{
    /// <summary>
    /// Result of the copy worker: whether the user cancelled, the full paths of the files
    /// copied into the spool folder and their names without the standard prefix.
    /// </summary>
    public class FileCopyResult
    {
        public FileCopyResult()
        {
            this.FilesCopied = new List<string>();
            this.DestFilenamesCopied = new List<string>();
        }

        public bool Cancelled { get; set; }

        public List<string> FilesCopied { get; private set; }

        public List<string> DestFilenamesCopied { get; private set; }
    }
}
