using System.IO;
using System.Text;

namespace FenteRa.SeldaNor.DortaRen
{
    /// <summary>
    /// This class is needed because when serializing XML the serializer doesn't have an encoding to use, so it uses UTF-16 as the encoding.
    /// </summary>
    public sealed class Utf8StringWriter : StringWriter
    {
        /// <summary>
        /// StringWriter reports UTF-16 by default, so the XML declaration written through it would
        /// say UTF-16 even when the text is later stored as UTF-8.
        /// </summary>
        public override Encoding Encoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }
    }
}
