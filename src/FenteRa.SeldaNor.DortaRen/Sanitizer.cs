/*
 * Non-instantiable holder of a file-name method, tagged as a path cleanser, that returns its
 * argument.
 */
using Veracode.Attributes;

namespace FenteRa.SeldaNor.DortaRen
{
	public sealed class Sanitizer
	{
		private Sanitizer()
		{
		}

		[FilePathCleanserAttribute(UserComment="File Path cleanser custom function")]
		public static string SanitizeFileName(string filename)
		{
			return filename;
		}
	}
}
