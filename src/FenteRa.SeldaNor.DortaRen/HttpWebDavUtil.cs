using System;
using System.IO;
using System.Net;
using Dynatrace.OpenKit.API;

namespace FenteRa.SeldaNor.DortaRen
{
    /// <summary>
    /// WebDAV uploads (the log files): make a collection, put a file. Each request carries the
    /// tracer's tag header and reports its byte counts to the tracer.
    /// </summary>
    public static class HttpWebDavUtil
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(HttpWebDavUtil));

        public const string TRACER_HEADER = "X-dynaTrace";

        /// <summary>
        /// Makes url/cocode/yyyyMMdd/ (each level through MKCOL; an existing one is fine) and
        /// returns its URL, ending with '/'; null when a folder could not be made.
        /// </summary>
        public static string MakeFolder(string cocode, string url, IWebRequestTracer webRequestTracer)
        {
            string folderUrl = url.EndsWith("/") ? url : url + "/";
            try
            {
                foreach (string level in new[] { string.Empty, Uri.EscapeDataString(cocode) + "/", DateTime.Now.ToString("yyyyMMdd") + "/" })
                {
                    folderUrl += level;
                    using (var client = CreateClient(webRequestTracer))
                    {
                        try
                        {
                            client.UploadData(folderUrl, "MKCOL", new byte[0]);
                            log.Debug("Made WebDAV folder " + folderUrl + " (" + client.StatusCode + ")");
                        }
                        catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.MethodNotAllowed)
                        {
                            // 405: the collection exists already
                        }
                    }
                }
                return folderUrl;
            }
            catch (System.Exception ex)
            {
                log.Error("Cannot make WebDAV folder " + folderUrl, ex);
                return null;
            }
        }

        /// <summary>
        /// Puts the file at the URL; a failure throws (WebException).
        /// </summary>
        public static void SendFile(string file, string url, IWebRequestTracer webRequestTracer)
        {
            using (var client = CreateClient(webRequestTracer))
            {
                byte[] response = client.UploadFile(url, "PUT", file.SanitizeFileName());
                webRequestTracer.SetBytesSent((int)new FileInfo(file).Length);
                webRequestTracer.SetBytesReceived(response.Length);
                log.Info("Sent " + file + " to " + url + " (" + client.StatusCode + ")");
            }
        }

        private static PreAuthWebClient CreateClient(IWebRequestTracer webRequestTracer)
        {
            var client = new PreAuthWebClient();
            client.UseDefaultCredentials = true;
            if (!string.IsNullOrEmpty(webRequestTracer.Tag))
            {
                client.Headers.Add(TRACER_HEADER, webRequestTracer.Tag);
            }
            return client;
        }
    }
}
