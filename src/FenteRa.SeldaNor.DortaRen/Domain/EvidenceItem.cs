/*
 * One predefined evidence row whose code, name and description can't be null, because each setter
 * turns null into empty. Only the code and description decide validity, and ToString shows the
 * name.
 */
using System;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Represents 1 row in the predefined evidence table
    /// </summary>
    public class EvidenceItem
    {
        private string code;
        private string name;
        private string description;

        public EvidenceItem()
        {
            Id = 0;
            name = string.Empty;
            code = string.Empty;
            description = string.Empty;
        }

        public int Id { get; set; }

        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = (value == null ? string.Empty : value);
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = (value == null ? string.Empty : value);
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = (value == null ? string.Empty : value);
            }
        }

        /// <summary>
        /// Unlike DeclaredEvidenceItem, this checks the item's own Description, and the code is
        /// compared without regard to case. A Code of "Ot" with Description "" gives false.
        /// </summary>
        public bool isDescriptionValid()
        {
            bool isValid = true; // assume it's valid
            // if this is for Other, the caseworkers will have to write in the description
            if (Code.ToUpper().Equals("OT") && string.IsNullOrWhiteSpace(Description))
            {
                isValid = false;
            }
            return isValid;
        }

        public override string ToString()
        {
           return Name;
        }
    }
}
