namespace FenteRa.SeldaNor.DortaRen.WebServiceWrapper
{
    /// <summary>
    /// Outcome of one CallWebService. It starts as an error, because CallWebService sets Status
    /// only when the call succeeds; the catch blocks fill ErrorMessage and WebServiceError.
    /// </summary>
    public class ServiceResult
    {
        public ServiceResult()
        {
            Status = StatusType.ERROR;
            ErrorMessage = string.Empty;
            WebServiceError = WebServiceErrorTypes.NONSPECIFIC;
        }

        public StatusType Status { get; set; }

        public string ErrorMessage { get; set; }

        public WebServiceErrorTypes WebServiceError { get; set; }
    }
}
