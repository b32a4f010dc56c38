/*
 * Maps each web-service file type to an AFFileType holding its extension and MIME type, keeping
 * input order, in a list presized to the array length.
 */
using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.DortaRen.Transformer
{
    public class FileTypeTransformer
    {
        public System.Collections.Generic.List<AFFileType> Transform(SeldaNorWebService_v005.FileType[] wsFileTypes)
        {
            System.Collections.Generic.List<AFFileType> arFileTypes = new System.Collections.Generic.List<AFFileType>(wsFileTypes.Length);
            foreach (var wsFileType in wsFileTypes)
            {
                AFFileType fileType = new AFFileType();
                fileType.Extension = wsFileType.extension;
                fileType.MimeType = wsFileType.mimeType;
                arFileTypes.Add(fileType);
            }
            return arFileTypes;
        }

    }
}
