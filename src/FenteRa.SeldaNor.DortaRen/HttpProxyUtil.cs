/*
 * Holds process-wide proxy settings in static state: Init copies them from an AFConfigSettings
 * object and checks them, and GetCredentials later builds credentials from that state, reading the
 * password from the stored settings object, so Init must run first. Each call to Init clears host,
 * port, user and domain before copying, so values from an earlier call do not carry over.
 */
using System;
using System.Net;

namespace FenteRa.SeldaNor.DortaRen
{
    public static class HttpProxyUtil
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(HttpProxyUtil));

        private static AFConfigSettings configSettings;
        private static string errorMessage;

        /// <summary>
        /// Returns false when AUTO or MANUAL mode lacks a host or a port; the values are still
        /// stored, and ErrorMessage then holds one message per missing item, each followed by a
        /// newline and a tab, so both missing gives two messages.
        /// </summary>
        public static bool Init(AFConfigSettings settings)
        {
            bool inited = true;
            configSettings = settings;

            errorMessage = string.Empty;

            //normally we want to use the system proxy settings...
            ProxyServerMode = settings.ProxyServerMode;

            ProxyHost = string.Empty;
            ProxyPort = null;
            ProxyUser = string.Empty;
            ProxyAuthDomain = string.Empty;

            if (ProxyModeType.AUTO == ProxyServerMode || ProxyModeType.MANUAL == ProxyServerMode)
            {
                // user wants to customize settings...

                ProxyHost = settings.ProxyHost;
                ProxyPort = settings.ProxyPort;

                // validate
                if (string.IsNullOrEmpty(ProxyHost))
                {
                    inited = false;
                    errorMessage = errorMessage + "Proxy server host address is required - Missing (" + AFConfigSettings.PROXYHOST + ")\n\t";
                }
                if (ProxyPort == null)
                {
                    inited = false;
                    errorMessage = errorMessage + "Proxy server host port is required - Missing (" + AFConfigSettings.PROXYPORT + ")\n\t";
                }

                ProxyAuthDomain = settings.ProxyAuthDomain;

                if (ProxyModeType.MANUAL == ProxyServerMode)
                {
                    // only get user info of they elected MANUAL settings so we have a few less configs at the site
                    ProxyUser = settings.ProxyUser;
                }
            }

            log.Debug("ProxyServerMode = " + ProxyServerMode.ToString());
            if (ProxyModeType.MANUAL == ProxyServerMode)
            {
                log.Debug("ProxyHost = " + ProxyHost);
                // A missing port logs as an empty string, since ToString on a null int? returns
                // empty.
                log.Debug("ProxyPort = " + ProxyPort.ToString());
                log.Debug("ProxyUser = " + ProxyUser);    
            }
            
            if (!string.IsNullOrWhiteSpace(ProxyAuthDomain))
            {
                log.Debug("ProxyAuthDomain = " + ProxyAuthDomain);    
            }
            

            return inited;
        }


        public static string ErrorMessage
        {
            get
            {
                return errorMessage ?? string.Empty;
            }
        }

        public static ProxyModeType ProxyServerMode { get; set; }

        public static string ProxyHost { get; set; }

        public static int? ProxyPort { get; set; }

        public static string ProxyAuthDomain { get; set; }

        public static string ProxyUser { get; set; }

        /// <summary>
        /// AUTO and SYSTEM modes use the process's default credentials; any other mode, MANUAL
        /// included, builds a NetworkCredential from ProxyUser and the stored settings'
        /// ProxyPassword, adding ProxyAuthDomain when it is not blank. In AUTO mode Init leaves
        /// ProxyUser empty, so the log line shows no user.
        /// </summary>
        public static ICredentials GetCredentials()
        {
            log.Debug(string.Format("Getting proxy credentials for {0}", ProxyUser));

            if (ProxyModeType.AUTO.Equals(ProxyServerMode) || ProxyModeType.SYSTEM.Equals(ProxyServerMode))
            {
                return CredentialCache.DefaultCredentials;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(ProxyAuthDomain))
                {
                    return new NetworkCredential(ProxyUser, configSettings.ProxyPassword, ProxyAuthDomain);
                }
                else
                {
                    return new NetworkCredential(ProxyUser, configSettings.ProxyPassword);
                }
            }
        }
    }
}
