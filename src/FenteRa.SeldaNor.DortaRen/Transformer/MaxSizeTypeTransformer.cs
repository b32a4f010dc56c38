/*
 * Maps each web-service max-size entry to a domain AFMaxSizeType, copying type, size and the
 * allowed flag in input order into a list presized to the array length. An empty array yields an
 * empty list, and a null array throws at the Length read.
 */
using FenteRa.SeldaNor.DortaRen.Domain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteRa.SeldaNor.DortaRen.Transformer
{
    public class MaxSizeTypeTransformer
    {
        public List<AFMaxSizeType> Transform(SeldaNorWebService_v005.MaxSizeType[] wsMaxSizeTypes)
        {
            var afMaxSizeTypes = new List<AFMaxSizeType>(wsMaxSizeTypes.Length);
            if (wsMaxSizeTypes.Length > 0)
            {
                foreach (var wsMaxSizeType in wsMaxSizeTypes)
                {
                    var afMaxSizeType = new AFMaxSizeType();
                    afMaxSizeType.Type = wsMaxSizeType.type;
                    afMaxSizeType.Size = wsMaxSizeType.size;
                    afMaxSizeType.Allowed = wsMaxSizeType.allowed;

                    // Null or empty MIME arrays leave MimeTypes as the AFMaxSizeType constructor
                    // set it.
                    if (wsMaxSizeType.mimeTypes != null && wsMaxSizeType.mimeTypes.Length > 0)
                    {
                        afMaxSizeType.MimeTypes = wsMaxSizeType.mimeTypes.ToList();
                    }
                    afMaxSizeTypes.Add(afMaxSizeType);
                }
            }
            return afMaxSizeTypes;
        }
    }
}
