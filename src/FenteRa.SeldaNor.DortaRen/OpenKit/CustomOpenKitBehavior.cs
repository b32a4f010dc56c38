/*
 * Hooks a client message inspector into a WCF endpoint, so that each outgoing request gets the
 * tracer tag header and each request and reply is measured. The behaviour builds one inspector
 * from the tag and exposes it, so the caller can read LastRequestSize and LastResponseSize after a
 * call. Only ApplyClientBehavior does anything. Each message overwrites the sizes, so they
 * describe the most recent call only.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace FenteRa.SeldaNor.DortaRen.OpenKit
{
    /// <summary>
    /// Endpoint behaviour for the web-service client: adds the telemetry tag header to every
    /// request and measures the size of the last request and response message.
    /// </summary>
    public class CustomOpenKitBehavior : IEndpointBehavior
    {
        public CustomOpenKitBehavior(string tracerTag)
        {
            Inspector = new OpenKitMessageInspector(tracerTag);
        }

        public OpenKitMessageInspector Inspector { get; private set; }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // The same instance the Inspector property exposes is registered, which is how callers
            // see its sizes.
            clientRuntime.MessageInspectors.Add(Inspector);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public class OpenKitMessageInspector : IClientMessageInspector
        {
            private readonly string tracerTag;

            public OpenKitMessageInspector(string tracerTag)
            {
                this.tracerTag = tracerTag;
            }

            public int LastRequestSize { get; private set; }

            public int LastResponseSize { get; private set; }

            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                // With a null or empty tag no header is added, but the request is still measured.
                if (!string.IsNullOrEmpty(tracerTag))
                {
                    object property;
                    HttpRequestMessageProperty httpRequest;
                    // An HTTP property already on the message is reused so its headers are kept;
                    // otherwise a new one is attached.
                    if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out property))
                    {
                        httpRequest = (HttpRequestMessageProperty)property;
                    }
                    else
                    {
                        httpRequest = new HttpRequestMessageProperty();
                        request.Properties.Add(HttpRequestMessageProperty.Name, httpRequest);
                    }
                    // The indexer replaces any existing value rather than adding a second header.
                    httpRequest.Headers[HttpWebDavUtil.TRACER_HEADER] = tracerTag;
                }
                LastRequestSize = Measure(ref request);
                return null;
            }

            public void AfterReceiveReply(ref Message reply, object correlationState)
            {
                LastResponseSize = Measure(ref reply);
            }

            /// <summary>
            /// Reading a message consumes it, so it is buffered and replaced by a copy.
            /// </summary>
            private static int Measure(ref Message message)
            {
                if (message == null)
                {
                    return 0;
                }
                // int.MaxValue puts no practical cap on the buffer, so the whole message is held
                // in memory.
                MessageBuffer buffer = message.CreateBufferedCopy(int.MaxValue);
                // The caller's message is swapped for a fresh copy because buffering consumed the
                // original.
                message = buffer.CreateMessage();
                // A second copy is turned to text, and its UTF-8 bytes are counted; for example,
                // "é" counts as 2.
                return System.Text.Encoding.UTF8.GetByteCount(buffer.CreateMessage().ToString());
            }
        }
    }
}
