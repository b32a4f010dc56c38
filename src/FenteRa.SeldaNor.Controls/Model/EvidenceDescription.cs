/*
 * Holds an id, a document type and a user description for one piece of evidence; both strings are
 * kept non-null by the constructor and setters. IsValid rejects a description whose type is "OT"
 * when the user description is blank. Equality, hashing and the == and != operators compare Id
 * only, so instances with different text but the same id are equal.
 */
using System;

namespace FenteRa.SeldaNor.Controls.Model {
    public sealed class EvidenceDescription : IEquatable<EvidenceDescription> {
        private string doctype;
        private string userDescr;

        public EvidenceDescription() {
            Id = 0;
            doctype = string.Empty;
            userDescr = string.Empty;
        }

        public EvidenceDescription(long id) : this() {
            Id = id;
        }

        public long Id { get; set; }

        public string DocumentType { // Vedlegg - Type
            get {
                return doctype;
            }

            set {
                doctype = value ?? string.Empty;
            }
        }

        public string UserDescription { // Brukerbeskrivelse
            get {
                return userDescr;
            }

            set {
                userDescr = value ?? string.Empty;
            }
        }

        public bool IsValid {
            get {
                // ToUpper makes "ot" and "Ot" match as well. Example: type "ot" with description "
                // " gives false, while any other type passes even when blank.
                if (DocumentType.ToUpper().Equals("OT") && string.IsNullOrWhiteSpace(UserDescription)) {
                    return false;
                }
                return true;
            }
        }

        public bool Equals(EvidenceDescription other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(this, other)) {
                return true;
            }
            return Equals(other.Id, Id);
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            if (ReferenceEquals(this, obj)) {
                return true;
            }
            if (!(obj is EvidenceDescription)) {
                return false;
            }
            return Equals((EvidenceDescription) obj);
        }

        public override int GetHashCode() {
            return Id.GetHashCode();
        }

        public static bool operator ==(EvidenceDescription left, EvidenceDescription right) {
            // Object.Equals returns true when both are null and false when only one is; otherwise
            // it calls the overridden Equals.
            return Equals(left, right);
        }

        public static bool operator !=(EvidenceDescription left, EvidenceDescription right) {
            return !Equals(left, right);
        }
    } // End of EvidenceDescription.
}
