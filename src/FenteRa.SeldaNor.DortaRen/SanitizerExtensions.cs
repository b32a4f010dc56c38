/*
 * Forwards to Sanitizer.SanitizeFileName so that a path string can be cleaned in extension form,
 * as in file.SanitizeFileName().
 */
using Veracode.Attributes;

namespace FenteRa.SeldaNor.DortaRen
{
    public static class SanitizerExtensions
    {
        /// <summary>
        /// Extension form of Sanitizer.SanitizeFileName.
        /// </summary>
        [FilePathCleanserAttribute(UserComment = "File Path cleanser custom function")]
        public static string SanitizeFileName(this string filename)
        {
            return Sanitizer.SanitizeFileName(filename);
        }
    }
}
