/*
 * Maps each web-service document type to an AFDocumentType, one to one and in input order. Text
 * fields, frequency of use and program are copied, and the domain and sub-domain names are parsed
 * case-insensitively into enums.
 */
using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.DortaRen.Transformer
{
    public class DocumentTypeTransformer
    {
        public System.Collections.Generic.List<AFDocumentType> Transform(SeldaNorWebService_v005.DocumentType[] wsDocTypes)
        {
            // The list is presized to the array length, since each input yields exactly one entry.
            System.Collections.Generic.List<AFDocumentType> arDocTypes = new System.Collections.Generic.List<AFDocumentType>(wsDocTypes.Length);
            foreach (var wsDocType in wsDocTypes)
            {
                AFDocumentType documentType = new AFDocumentType();
                documentType.DocumentType = wsDocType.documentType;
                documentType.DocumentDescription = wsDocType.documentDescription;
                ApplicationDomain domain;
                // An unrecognised or null name falls back to UNKNOWN instead of failing; a numeric
                // string parses as that number even if no member has it.
                if (System.Enum.TryParse(wsDocType.domain, true, out domain))
                {
                    documentType.Domain = domain;
                }
                else
                {
                    documentType.Domain = ApplicationDomain.UNKNOWN;
                }
                ApplicationSubDomain subDomain;
                if (System.Enum.TryParse(wsDocType.subDomain, true, out subDomain))
                {
                    documentType.SubDomain = subDomain;
                }
                else
                {
                    documentType.SubDomain = ApplicationSubDomain.UNKNOWN;
                }
                documentType.FrequencyOfUse = wsDocType.frequencyOfUse; 
				documentType.Program = wsDocType.program;
                arDocTypes.Add(documentType);
            }

            return arDocTypes;
        }



    }
}
