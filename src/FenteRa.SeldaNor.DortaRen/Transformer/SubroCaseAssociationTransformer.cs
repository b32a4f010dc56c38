/*
 * Builds the service's CaseAssociation array from the list, one entry per item in list order, each
 * carrying the case id and the associate flag.
 */
using System.Collections.Generic;
using FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;

namespace FenteRa.SeldaNor.DortaRen.Transformer
{
    /// <summary>
    /// Converts the metadata file's case associations for the subro send; no list sends none.
    /// </summary>
    public class SubroCaseAssociationTransformer
    {
        public CaseAssociation[] Transform(List<CaseAssociationVO> associations)
        {
            if (associations == null)
            {
                return new CaseAssociation[0];
            }

            // The array is sized from Count and filled by a running index, so an empty list gives
            // an empty array.
            CaseAssociation[] wsAssociations = new CaseAssociation[associations.Count];
            int i = 0;
            foreach (CaseAssociationVO vo in associations)
            {
                CaseAssociation wsAssociation = new CaseAssociation();
                wsAssociation.caseUniqueId = vo.Id;
                wsAssociation.associateEvidence = vo.Associate;
                wsAssociations[i++] = wsAssociation;
            }
            return wsAssociations;
        }
    }
}
