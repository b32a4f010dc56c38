/*
 * Holds one piece of declared evidence and keeps its two description strings non-null. The
 * constructor sets defaults, and the copy constructor copies every property from another item. The
 * evidence type supplies the type code used by the validity check and ToString. DocumentReceived
 * is turned into display text, and back again, through the Description attributes on
 * DocumentReceivedType.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    public class DeclaredEvidenceItem
    {
        /// <summary>
        /// Never null: the constructor sets it to empty and the Description setter turns null into
        /// empty.
        /// </summary>
        private string description;
        private string userDescription;

        public DeclaredEvidenceItem()
        {
            Id = 0;
            DeclaredEvidenceId = 0;
            description = string.Empty;
            userDescription = string.Empty;
            DocumentReceived = DocumentReceivedType.No;
            EvidenceType = new BasicDocumentType();
            Selected = false;
            OrderId = 0;
        }

        /// <summary>
        /// Chaining to this() sets the defaults first, so the fields are valid even before the
        /// assignments run; a null item throws NullReferenceException on the first read.
        /// </summary>
        public DeclaredEvidenceItem(DeclaredEvidenceItem item) : this()
        {
            Id = item.Id;
            DeclaredEvidenceId = item.DeclaredEvidenceId;
            EvidenceType = item.EvidenceType;
            description = item.Description;
            userDescription = item.userDescription;
            DocumentReceived = item.DocumentReceived;
            Selected = item.Selected;
            OrderId = item.OrderId;
        }

        public int Id { get; set; }

        public int OrderId { get; set; }

        public long DeclaredEvidenceId { get; set; }

        public bool Selected { get; set; }

        public BasicDocumentType EvidenceType { get; set; }

        public string EvidenceTypeDescr
        {
            get { return EvidenceType.DocumentDescription; }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value == null ? string.Empty : value;
            }
        }

        public string UserDescription
        {
            get
            {
                return userDescription;
            }
            set
            {
                userDescription = value == null ? string.Empty : value;
            }
        }

        /// <summary>
        /// The type code is upper-cased before the compare, so the check ignores case: a
        /// DocumentType of "ot" with a UserDescription of "   " gives false, while any other code
        /// is always valid.
        /// </summary>
        public bool IsDescriptionValid()
        {
            bool isValid = true; // assume it's valid

            // if this is for Other, the caseworkers will have to write in the description
            if (EvidenceType.DocumentType.ToUpper().Equals("OT") && string.IsNullOrWhiteSpace(UserDescription))
            {
                isValid = false;
            }
            return isValid;
        }

        public DocumentReceivedType DocumentReceived { get; set; }

        public string DocumentReceivedFormatted
        {
            get
            {
                // The enum value's name finds its field by reflection, so InProgress shows "In
                // Progress"; a member without the attribute falls back to its name.
                DescriptionAttribute attribute = Attribute.GetCustomAttribute(DocumentReceived.GetType().GetField(DocumentReceived.ToString()), typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    return attribute.Description;
                }

                return DocumentReceived.ToString();
            }
        }

        /// <summary>
        /// Uses no instance state. It returns the first public field whose Description text matches
        /// exactly and with case; the name is compared only for members with no attribute. So "In
        /// Progress" gives InProgress, but "InProgress" throws ArgumentException, since that member
        /// has an attribute.
        /// </summary>
        public DocumentReceivedType GetValueFromDescription(string description)
        {
            foreach (FieldInfo field in typeof(DocumentReceivedType).GetFields())
            {
                DescriptionAttribute attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    if (attribute.Description == description)
                    {
                        return (DocumentReceivedType)field.GetValue(null);
                    }
                }
                else
                {
                    if (field.Name == description)
                    {
                        return (DocumentReceivedType)field.GetValue(null);
                    }
                }
            }

            throw new ArgumentException("Not found.", "description");
        }

        /// <summary>
        /// Returns the evidence type's code, not its description.
        /// </summary>
        public override string ToString()
        {
            return EvidenceType.DocumentType;
        }
    }
}
