/*
 * Extends WebClient to tune the HTTP requests it creates and to record the status code of the
 * response it last received.
 */
using System;
using System.Configuration;
using System.Net;

namespace FenteRa.SeldaNor.DortaRen
{
	public class PreAuthWebClient : WebClient
	{
		private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(PreAuthWebClient));

		public HttpStatusCode StatusCode { get; protected set; }

		/// <summary>
		/// Configures each request the base class creates. Preauthentication and keep-alive are
		/// switched on, and the timeout comes from the WebRequest.Timeout app setting, falling back
		/// to 1200000 ms when that setting is absent or unparsable.
		/// </summary>
		protected override WebRequest GetWebRequest(Uri address)
		{
			var request = base.GetWebRequest(address);
			(request as HttpWebRequest).PreAuthenticate = true;
			(request as HttpWebRequest).Timeout = getAppSettingsInt("WebRequest.Timeout", 1200000);//1.2M milliseconds or 20 minutes
			var webRequest = (request as HttpWebRequest);
			PreAuthWebClient.log.Trace("WebRequest.Timeout set to " + request.Timeout.ToString() + " milliseconds");
			webRequest.KeepAlive = true;
			// Chunked sending lets bodies be streamed without setting a content length first. A GET
			// has no body, and the framework refuses chunked encoding on it.
			webRequest.SendChunked = webRequest.Method != WebRequestMethods.Http.Get;

			return webRequest;
		}

		protected override WebResponse GetWebResponse(WebRequest request)
		{
			var response = base.GetWebResponse(request);
			var httpResponse = response as HttpWebResponse;
			// Starts at OK, so a non-HTTP response still leaves a defined status.
			StatusCode = HttpStatusCode.OK;

			if (httpResponse != null)
			{
				StatusCode = httpResponse.StatusCode;
			}

			return response;
		}

		/// <summary>
		/// Int32.Parse throws on a missing key or on text such as "abc"; the error is logged and
		/// the default returned.
		/// </summary>
		private int getAppSettingsInt(string key, int defaultValue)
		{
			try
			{
				return Int32.Parse(ConfigurationManager.AppSettings[key]);
			}
			catch (System.Exception ex)
			{
				log.Error(String.Format("App.config error reading key {0}, using default value {1}", key, defaultValue), ex);
				return defaultValue;
			}
		}
	}
}
