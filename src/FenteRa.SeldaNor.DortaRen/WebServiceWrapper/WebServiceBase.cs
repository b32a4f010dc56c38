/*
 * Runs one web service call for a subclass and turns its outcome into a ServiceResult.
 * CallWebService opens a web request tracer for the configured service URL and sets the
 * process-wide proxy from the proxy settings. It then calls the subclass's Invoke with the UI
 * synchronization context removed. Invoke returns the typed result or throws. Each exception type
 * is caught, logged and reported on the action, and becomes a user message made of the subclass's
 * ErrorContent, a standard hint and a category line; most types also set an error kind. The tracer
 * is stopped with 200 on success and 500 on any caught failure.
 */
using FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;
using FenteRa.SeldaNor.DortaRen.Exception;
using FenteRa.SeldaNor.DortaRen.OpenKit;
using Dynatrace.OpenKit.API;
using System.Net;
using System.Security;
using System.Web.Services.Protocols;

namespace FenteRa.SeldaNor.DortaRen.WebServiceWrapper
{
    public abstract class WebServiceBase<T> 
    {
        /// <summary>
        /// Each closed generic type gets its own logger, since static fields of a generic class are
        /// separate for each T.
        /// </summary>
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(WebServiceBase<T>));
        private const string STDMESSAGE = "If this problem persists, contact your local IT administrator (see SeldaNor log for error detail).";
        private readonly string cocode;
        private readonly string userId;
        /// <summary>
        /// The password stays in a SecureString and becomes plain text only when Password is read.
        /// </summary>
        private readonly SecureString password;

        protected abstract T Invoke(IWebRequestTracer webRequestTracer);


        protected WebServiceBase()
        {
            userId = string.Empty;
            // Borrows NetworkCredential to obtain an empty SecureString for the parameterless
            // case.
            password = new NetworkCredential(string.Empty, string.Empty).SecurePassword;
            cocode = string.Empty;
        }


        /// <summary>
        /// Chains to the parameterless constructor first. A null user or cocode then becomes an
        /// empty string, while the password is kept as passed.
        /// </summary>
        protected WebServiceBase(string userid, SecureString passw, string cocode)
            : this()
        {
            userId = userid ?? string.Empty;
            password = passw;
            this.cocode = cocode ?? string.Empty;
        }


        public string UserId
        {
            get { return userId; }
        }


        public string Password
        {
            get
            {
               // Each read builds a new plain string from the SecureString through
               // NetworkCredential; the subclasses put it in the request's authentication node.
               return new NetworkCredential("", password).Password;
            }
        }


        public string Cocode
        {
            get { return cocode; }
        }


        /// <summary>
        /// Subclasses override this to name the data being fetched, and it leads every error
        /// message.
        /// </summary>
        protected virtual string ErrorContent { get { return "An error occurred while accessing the server.\n\n"; } }


        /// <summary>
        /// On failure, result stays default(T) and Status stays ERROR; callers check the returned
        /// ServiceResult.
        /// </summary>
        public ServiceResult CallWebService(out T result, IAction action)
        {
            ServiceResult sResult = new ServiceResult();
            result = default(T);
            // The tracer is disposed when the using block ends, after one of the Stop calls below.
            using (var webRequestTracer = action.TraceWebRequest(AfOpenKitData.Instance.WebserviceUrl))
            {
                webRequestTracer.Start();

                try
                {
                    log.Info(">>>>>>>>>>>>>>>" + HttpProxyUtil.ProxyServerMode + " Mode");
                    // Manual and auto modes both use the configured host, with port 80 when no
                    // port is set.
                    if(HttpProxyUtil.ProxyServerMode == ProxyModeType.MANUAL || HttpProxyUtil.ProxyServerMode == ProxyModeType.AUTO)
                    {
                        WebRequest.DefaultWebProxy = new WebProxy(HttpProxyUtil.ProxyHost, HttpProxyUtil.ProxyPort ?? 80);
                        WebRequest.DefaultWebProxy.Credentials = HttpProxyUtil.GetCredentials();
                    } else if(HttpProxyUtil.ProxyServerMode == ProxyModeType.SYSTEM)
                    {
                        // System mode takes the operating system's proxy. A throwaway client is
                        // created only to log which proxy would serve its endpoint address.
                        WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                        var evidenceTransmitWS_005Client = new EvidenceTransmitWS_005Client();
                        if (evidenceTransmitWS_005Client.Endpoint != null && evidenceTransmitWS_005Client.Endpoint.Address != null)
                        {
                            log.Info("Using System Proxy Configuration, Proxy Server: " + WebRequest.DefaultWebProxy.GetProxy(evidenceTransmitWS_005Client.Endpoint.Address.Uri));
                        }
                        WebRequest.DefaultWebProxy.Credentials = HttpProxyUtil.GetCredentials();
                    }
                    else
                    {
                        // Any other mode installs an empty WebProxy, which has no address, so
                        // requests go out directly.
                        WebRequest.DefaultWebProxy = new WebProxy();
                    }
                    // The proxy is process-wide through WebRequest.DefaultWebProxy, so it must be
                    // set before the call.
                    // Mono's blocking SOAP call waits for work posted to the caller's WinForms
                    // synchronization context, which a call on the UI thread never runs: call without it.
                    var uiContext = System.Threading.SynchronizationContext.Current;
                    System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                    try
                    {
                        // Exceptions from Invoke reach the catches below with the context already
                        // restored. These include the LoginException and ServerDataException
                        // raised from server error codes.
                        result = Invoke(webRequestTracer);
                    }
                    finally
                    {
                        System.Threading.SynchronizationContext.SetSynchronizationContext(uiContext);
                    }
                    webRequestTracer.Stop(200);
                    sResult.Status = StatusType.SUCCESS;
                }
                catch (SoapHeaderException ex)
                {
                    // SoapHeaderException derives from SoapException, so it has to be caught first
                    // to get its own category. Neither of these two cases sets a WebServiceError.
                    sResult.ErrorMessage = ErrorContent + STDMESSAGE + "\n\nCategory: SoapHeaderException - " + ex.Message;
                    log.Error("Explicit SoapHeaderException", ex);
                    action.ReportError(AfOpenKitConstants.ERROR_SOAP_HEADER_EXCEPTION, ex);
                    webRequestTracer.Stop(500);
                }
                catch (SoapException ex)
                {
                    sResult.ErrorMessage = ErrorContent + STDMESSAGE + "\n\nCategory: SoapException - " + ex.Message; 
                    log.Error("Explicit SoapException", ex);
                    action.ReportError(AfOpenKitConstants.ERROR_SOAP_EXCEPTION, ex);
                    webRequestTracer.Stop(500);
                }
                catch (WebException ex)
                {
                    sResult.ErrorMessage = ErrorContent + STDMESSAGE + "\n\nCategory: WebException - " + ex.Message;
                    // Only network failures, here and for a wrapped WebException below, are marked
                    // NETWORK.
                    sResult.WebServiceError = WebServiceErrorTypes.NETWORK;
                    log.Error("Explicit WebException", ex);
                    action.ReportError(AfOpenKitConstants.ERROR_WEB_EXCEPTION, ex);
                    webRequestTracer.Stop(500);
                }
                catch (LoginException ex)
                {
                    // The server's login message is not shown; the category always reads as
                    // invalid credentials.
                    sResult.ErrorMessage = ErrorContent + STDMESSAGE + "\n\n";
                    sResult.ErrorMessage += "Category: Authentication Error - Invalid login credentials";
                    sResult.WebServiceError = WebServiceErrorTypes.AUTHENTICATION;
                    log.Error("Login/Authentication error", ex);
                    action.ReportError(AfOpenKitConstants.ERROR_LOGIN_EXCEPTION, ex);
                    webRequestTracer.Stop(500);
                }
                catch (ServerDataException ex)
                {
                    sResult.ErrorMessage = ErrorContent + STDMESSAGE + "\n\n"; 
                    sResult.ErrorMessage += "Category: Data Error - " + ex.Message;
                    sResult.WebServiceError = WebServiceErrorTypes.APPLICATION;
                    log.Error("Server data error", ex);
                    action.ReportError(AfOpenKitConstants.ERROR_SERVER_DATA_EXCEPTION, ex);
                    webRequestTracer.Stop(500);
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    sResult.ErrorMessage = ErrorContent + STDMESSAGE + "\n\n";
                    sResult.ErrorMessage += "Category: Server Application Error - " + ex.Message; 
                    // Two flags are combined, so a caller testing for either SOAPFAULT or
                    // APPLICATION matches this case.
                    sResult.WebServiceError = WebServiceErrorTypes.SOAPFAULT | WebServiceErrorTypes.APPLICATION;
                    log.Error("SOAP Fault Exception/Server Application Error", ex);
                    action.ReportError(AfOpenKitConstants.ERROR_FAULT_EXCEPTION, ex);
                    webRequestTracer.Stop(500);
                }
                catch(System.TimeoutException ex)
                {
                    // Timeouts get a fixed message without the exception text.
                    sResult.ErrorMessage = ErrorContent + STDMESSAGE + "\n\nCategory: Timeout - Your request has timed out.\nPlease check your network connection."; 
                    sResult.WebServiceError = WebServiceErrorTypes.TIMEOUT;
                    log.Error("Timeout Exception", ex);
                    action.ReportError(AfOpenKitConstants.ERROR_TIMEOUT_EXCEPTION, ex);
                    webRequestTracer.Stop(500);
                }
                catch (FenteRa.SeldaNor.DortaRen.Exception.TransformationException ex)
                {
                    // Only the inner exception's message is shown as the root cause, and no error
                    // kind is set.
                    sResult.ErrorMessage = ErrorContent + STDMESSAGE + "\n\nCategory: Data Transformation Error.\nRoot cause: "
                                                     + ex.InnerException.Message;
                    log.Error("Transformation Exception", ex);
                    action.ReportError(AfOpenKitConstants.ERROR_TRANSFORMATION_EXCEPTION, ex);
                    webRequestTracer.Stop(500);
                }
                catch (System.Exception ex)
                {
                    var rootCause = ex.InnerException != null ? ex.InnerException.Message : "Unknown";
                    var errorReport = string.Empty;
                    sResult.ErrorMessage = ErrorContent + STDMESSAGE + "\n\n"; 
                    // The match is on the exact type name. A wrapped WebException is reported like
                    // a direct one, but subclasses of WebException fall to the general branch.
                    if (ex.InnerException != null && ex.InnerException.GetType().FullName.Equals("System.Net.WebException"))
                    {
                        sResult.ErrorMessage += "Category: WebException - " + ex.InnerException.Message;     
                        errorReport = "WebException";
                        sResult.WebServiceError = WebServiceErrorTypes.NETWORK;
                        action.ReportError(AfOpenKitConstants.ERROR_WEB_EXCEPTION, ex);
                    }
                    else
                    {
                        // General failures show both messages, with Unknown when there is no inner
                        // exception, and set no error kind.
                        sResult.ErrorMessage += "Category: GeneralException - " + ex.Message + "\nPossible root cause: " + rootCause;
                        errorReport = "Generic or Unexpected exception";
                        action.ReportError(AfOpenKitConstants.ERROR_GENERAL_EXCEPTION, ex);
                    }
                    log.Error(errorReport, ex);
                    webRequestTracer.Stop(500);
                }
            }
            // Status is SUCCESS only when Invoke returned normally.
            return sResult;
        }
    }
}
