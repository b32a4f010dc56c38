using System;
using System.Collections.Generic;
using FenteRa.SeldaNor.DortaRen.Domain;
using WS = FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;

namespace FenteRa.SeldaNor.DortaRen.Transformer
{
    /// <summary>
    /// Converts evidence items between the metadata file, the domain and the service. The settings
    /// manager is needed only for the service-to-domain direction, where codes become document types.
    /// </summary>
    public class EvidenceTransformer
    {
        private readonly AFSettingsManager settingsMgr;

        public EvidenceTransformer()
            : this(null)
        {
        }

        public EvidenceTransformer(AFSettingsManager settingsMgr)
        {
            this.settingsMgr = settingsMgr;
        }

        /// <summary>
        /// Same mapping as AFDocumentMetaData.SetEvidenceItems for declared items: the id and the
        /// received state as text, an empty user description left out.
        /// </summary>
        public WS.EvidenceItem Transform(DeclaredEvidenceItem item)
        {
            WS.EvidenceItem wsItem = new WS.EvidenceItem();
            wsItem.evidenceItemId = item.DeclaredEvidenceId.ToString();
            wsItem.documentType = item.EvidenceType.DocumentType;
            wsItem.evidenceDescription = string.IsNullOrEmpty(item.UserDescription) ? null : item.UserDescription;
            wsItem.status = item.DocumentReceived.ToString();
            return wsItem;
        }

        public WS.EvidenceItem Transform(EvidenceItemVO item)
        {
            WS.EvidenceItem wsItem = new WS.EvidenceItem();
            wsItem.evidenceItemId = item.EvidenceItemId;
            wsItem.documentType = item.DocumentType;
            wsItem.evidenceDescription = item.EvidenceDescription;
            wsItem.status = item.UploadStatus;
            return wsItem;
        }

        /// <summary>
        /// A declared item from the server; its description is the one given when it was declared.
        /// An unknown received state becomes Unknown.
        /// </summary>
        public DeclaredEvidenceItem Transform(WS.EvidenceItem wsItem)
        {
            DeclaredEvidenceItem item = new DeclaredEvidenceItem();
            item.DeclaredEvidenceId = long.Parse(wsItem.evidenceItemId);
            item.EvidenceType = settingsMgr.CreateDocType(wsItem.documentType);
            item.Description = wsItem.evidenceDescription;
            DocumentReceivedType received;
            item.DocumentReceived = Enum.TryParse(wsItem.status, true, out received) ? received : DocumentReceivedType.Unknown;
            return item;
        }

        public List<PredefinedEvidenceItem> TransForm(WS.PredefinedTrsEvidence[] wsItems)
        {
            List<PredefinedEvidenceItem> items = new List<PredefinedEvidenceItem>(wsItems.Length);
            foreach (WS.PredefinedTrsEvidence wsItem in wsItems)
            {
                PredefinedEvidenceItem item = new PredefinedEvidenceItem();
                item.Id = wsItem.predefinedEvidenceId;
                item.UserDescription = wsItem.userDescription ?? string.Empty;
                foreach (string docTypeCode in wsItem.documentTypes ?? new string[0])
                {
                    item.DocTypes.Add(settingsMgr.CreateDocType(docTypeCode));
                }
                items.Add(item);
            }
            return items;
        }
    }
}
