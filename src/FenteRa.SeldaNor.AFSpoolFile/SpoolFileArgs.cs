using System.Collections.Generic;

namespace FenteRa.SeldaNor.AFSpoolFile
{
    /// <summary>
    /// Arguments handed to the copy worker: the files to copy, the oversize files to stub,
    /// and the guid shared by every standard file name of the run.
    /// </summary>
    public class SpoolFileArgs
    {
        public List<string> SpoolFiles { get; set; }

        public List<string> SkippedFiles { get; set; }

        public string Guid { get; set; }
    }
}
