/*
 * Two exception types with fixed messages: one names the subject ID whose attachment hash did not
 * match, the other reports a bulk spool send that failed.
 */
using System;

namespace FenteRa.SeldaNor.Base
{
    public class AttachmentHashMismatchException : Exception
    {
        public AttachmentHashMismatchException(string subjectId)
            : base("Attachment hash does not match for Subject Id: " + subjectId)
        {
        }
    }

    public class SpoolTransferFailureException : Exception
    {
        public SpoolTransferFailureException()
            : base("Bulk spool file could not be sent to scan-doc")
        {
        }
    }
}
