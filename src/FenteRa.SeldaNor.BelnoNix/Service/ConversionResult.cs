using System;
using System.Security.Cryptography;

namespace FenteRa.SeldaNor.BelnoNix.Service
{
    /// <summary>
    /// This class holds the result of an file conversion: ConversionStatus and ConvertedFilename
    /// </summary>
    public class ConversionResult
    {
        /// <summary>
        /// Defaults to success with an empty filename until a conversion sets otherwise.
        /// </summary>
        public ConversionResult()
        {
            this.ConvertStatus = ConversionStatus.SUCCESS;
            this.ConvertedFilename = String.Empty;
        }

        public ConversionStatus ConvertStatus { get; set; }

        public String ConvertedFilename { get; set; }
    }
}
