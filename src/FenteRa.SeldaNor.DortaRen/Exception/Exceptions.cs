namespace FenteRa.SeldaNor.DortaRen.Exception
{
    /// <summary>
    /// The service refused the credentials (user id, password or cocode).
    /// </summary>
    public class LoginException : System.Exception
    {
        public LoginException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The service answered with a data error or with data that cannot be used.
    /// </summary>
    public class ServerDataException : System.Exception
    {
        public ServerDataException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A service object could not be turned into a domain object; the cause is the inner exception.
    /// </summary>
    public class TransformationException : System.Exception
    {
        public TransformationException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A document type in AFSettings.xml is incomplete.
    /// </summary>
    public class DocumentTypeValidationException : System.Exception
    {
        public DocumentTypeValidationException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A file type in AFSettings.xml is incomplete.
    /// </summary>
    public class FileTypeValidationException : System.Exception
    {
        public FileTypeValidationException(string message) : base(message)
        {
        }
    }
}
