using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.ServiceModel.Configuration;
using System.Text;

namespace FenteRa.SeldaNor.DortaRen
{
    /// <summary>
    /// Reads the local seldanor.properties file: KEY=value lines (UTF-8, split at the first '=',
    /// trimmed, '#' starts a comment, keys ignore case). A credential may also be stored
    /// encrypted as S&lt;KEY&gt;=&lt;SecurityUtil.Encrypt256(value)&gt;, the way the monitor
    /// service rewrites it; a plain line wins over an encrypted one.
    /// The data folders do not come from the file: the per-user roaming folder and the machine-wide
    /// common folder come from the OS special folders, and the spool, retry, fail and cancel-print
    /// folders are named subfolders of the roaming folder, each ending with a directory separator.
    /// </summary>
    public class AFConfigSettings
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(AFConfigSettings));

        // key names in seldanor.properties
        public const string COCODE = "COCODE";
        public const string USERACCOUNT = "USERID";
        public const string PASSWORDACCOUNT = "PASSWORD";
        public const string PROXYMODE = "PROXYMODE";
        public const string PROXYHOST = "PROXYHOST";
        public const string PROXYPORT = "PROXYPORT";
        public const string PROXYAUTHDOMAIN = "PROXYDOMAIN";
        public const string PROXYSERVERUSER = "PROXYUSER";
        public const string PROXYSERVERPASSWORD = "PROXYPASSWORD";
        public const string SUBROALERTNOCASE = "SUBROALERTNOCASE";
        public const string SUBROALERTONECASE = "SUBROALERTONECASE";

        // names of the data subfolders
        public const string DATAFOLDERNAME = "SeldaNor";
        public const string SPOOLFOLDERNAME = "Spool";
        public const string RETRYFOLDERNAME = "Retry";
        public const string FAILFOLDERNAME = "Fail";
        public const string CANCELPRINTFOLDERNAME = "CancelPrint";
        public const string USERSETTINGSFOLDERNAME = "UserSettings";
        public const string USERSETTINGSFILENAME = "SeldaNorUserSettings.xml";
        public const string SUBROSETTINGSFILENAME = "SubroOptions.xml";

        private static readonly string[] EncryptedKeys = { USERACCOUNT, PASSWORDACCOUNT, PROXYSERVERUSER, PROXYSERVERPASSWORD };
        private static readonly string[] RequiredKeys = { COCODE, USERACCOUNT, PASSWORDACCOUNT };

        private readonly string pathToProperties;
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> errorMessages = new List<string>();

        public AFConfigSettings(string pathToProperties)
        {
            this.pathToProperties = pathToProperties;
        }

        /// <summary>
        /// Machine-wide data folder (ends with a separator).
        /// </summary>
        public static string AFCommonDataFolder
        {
            get { return FolderOf(Environment.SpecialFolder.CommonApplicationData); }
        }

        /// <summary>
        /// Per-user roaming data folder (ends with a separator); needs no properties file. It is
        /// created when missing, so a new user's first write finds it.
        /// </summary>
        public string UserRoamingDataFolder
        {
            get
            {
                string folder = FolderOf(Environment.SpecialFolder.ApplicationData);
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>
        /// Folder of the server settings (AFSettings.xml), shared by every user of the machine.
        /// </summary>
        public string DataRootFolder
        {
            get { return AFCommonDataFolder; }
        }

        public string SpoolFolder
        {
            get { return SubFolder(SPOOLFOLDERNAME); }
        }

        public string RetryFolder
        {
            get { return SubFolder(RETRYFOLDERNAME); }
        }

        public string FailFolder
        {
            get { return SubFolder(FAILFOLDERNAME); }
        }

        public string CancelPrintFolder
        {
            get { return SubFolder(CANCELPRINTFOLDERNAME); }
        }

        public string Cocode
        {
            get { return GetValue(COCODE); }
        }

        public string UserId
        {
            get { return GetValue(USERACCOUNT); }
        }

        public SecureString Password
        {
            get
            {
                SecureString secure = new SecureString();
                foreach (char c in GetValue(PASSWORDACCOUNT))
                {
                    secure.AppendChar(c);
                }
                secure.MakeReadOnly();
                return secure;
            }
        }

        /// <summary>
        /// AUTO, SYSTEM, MANUAL or NONE; a missing key means SYSTEM (the normal case), a value
        /// that is none of these gives INVALID.
        /// </summary>
        public ProxyModeType ProxyServerMode
        {
            get
            {
                string mode = GetValue(PROXYMODE);
                ProxyModeType modeType;
                if (mode.Length == 0)
                {
                    return ProxyModeType.SYSTEM;
                }
                return Enum.TryParse(mode, true, out modeType) && Enum.IsDefined(typeof(ProxyModeType), modeType) ? modeType : ProxyModeType.INVALID;
            }
        }

        public string ProxyHost
        {
            get { return GetValue(PROXYHOST); }
        }

        public int? ProxyPort
        {
            get
            {
                int port;
                return int.TryParse(GetValue(PROXYPORT), out port) ? port : (int?)null;
            }
        }

        public string ProxyAuthDomain
        {
            get { return GetValue(PROXYAUTHDOMAIN); }
        }

        public string ProxyUser
        {
            get { return GetValue(PROXYSERVERUSER); }
        }

        public string ProxyPassword
        {
            get { return GetValue(PROXYSERVERPASSWORD); }
        }

        public bool SubroAlertNoCase
        {
            get { return GetBool(SUBROALERTNOCASE, true); }
        }

        public bool SubroAlertOneCase
        {
            get { return GetBool(SUBROALERTONECASE, false); }
        }

        /// <summary>
        /// Parses the properties file; false when it cannot be read or an encrypted value cannot
        /// be decrypted (see GetAllErrorMessages).
        /// </summary>
        public bool LoadProperties()
        {
            properties.Clear();
            errorMessages.Clear();

            string[] lines;
            try
            {
                lines = File.ReadAllLines(pathToProperties, Encoding.UTF8);
            }
            catch (System.Exception ex)
            {
                errorMessages.Add("Cannot read properties file " + pathToProperties + ": " + ex.Message);
                log.Error("Cannot read properties file " + pathToProperties, ex);
                return false;
            }

            var encrypted = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string rawLine in lines)
            {
                string line = rawLine.Trim();
                int idx = line.IndexOf('=');
                if (line.Length == 0 || line.StartsWith("#") || idx < 1)
                {
                    continue;
                }

                string key = line.Substring(0, idx).Trim();
                string value = line.Substring(idx + 1).Trim();
                string plainKey = key.Substring(1);
                if (key.StartsWith("S", StringComparison.OrdinalIgnoreCase) && EncryptedKeys.Contains(plainKey, StringComparer.OrdinalIgnoreCase))
                {
                    encrypted[plainKey] = value;
                }
                else
                {
                    properties[key] = value;
                }
            }

            foreach (var pair in encrypted.Where(o => !properties.ContainsKey(o.Key)))
            {
                try
                {
                    properties[pair.Key] = pair.Value.Length == 0 ? string.Empty : SecurityUtil.Decrypt256(pair.Value);
                }
                catch (System.Exception ex)
                {
                    errorMessages.Add("Cannot decrypt the value of S" + pair.Key);
                    log.Error("Cannot decrypt the value of S" + pair.Key, ex);
                }
            }

            return errorMessages.Count == 0;
        }

        public string GetAllErrorMessages()
        {
            return string.Join("\n", errorMessages);
        }

        /// <summary>
        /// False when a required key (cocode, user id, password) is missing or blank; missing
        /// then holds their names, comma separated.
        /// </summary>
        public bool ValidateSystemProps(out string missing)
        {
            missing = string.Join(", ", RequiredKeys.Where(o => GetValue(o).Length == 0));
            return missing.Length == 0;
        }

        public string GetUserSettingsFolder()
        {
            return Path.Combine(UserRoamingDataFolder, USERSETTINGSFOLDERNAME);
        }

        public string GetUserSettingsPath()
        {
            return Path.Combine(GetUserSettingsFolder(), USERSETTINGSFILENAME);
        }

        public string GetSubroSettingsPath()
        {
            return Path.Combine(GetUserSettingsFolder(), SUBROSETTINGSFILENAME);
        }

        /// <summary>
        /// Host of the evidence web-service client endpoint in the program's config file; empty
        /// when there is none.
        /// </summary>
        public string GetEndpointHost()
        {
            Uri endpoint = GetEndpointUri();
            return endpoint == null ? string.Empty : endpoint.Host;
        }

        internal static Uri GetEndpointUri()
        {
            try
            {
                var clientSection = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
                if (clientSection != null)
                {
                    foreach (ChannelEndpointElement endpoint in clientSection.Endpoints)
                    {
                        if (endpoint.Contract != null && endpoint.Contract.EndsWith("EvidenceTransmitWS_005") && endpoint.Address != null)
                        {
                            return endpoint.Address;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.Error("Cannot read the web service endpoint", ex);
            }
            return null;
        }

        /// <summary>
        /// A host is a production one unless it is unknown, this machine, or named as a test host.
        /// </summary>
        public bool IsProduction(string host)
        {
            IPAddress address;
            if (string.IsNullOrWhiteSpace(host) || host.Equals("localhost", StringComparison.OrdinalIgnoreCase)
                || (IPAddress.TryParse(host, out address) && IPAddress.IsLoopback(address)))
            {
                return false;
            }
            string lower = host.ToLowerInvariant();
            return !(lower.Contains("test") || lower.Contains("uat") || lower.Contains("dev") || lower.Contains("qa."));
        }

        private string GetValue(string key)
        {
            string value;
            return properties.TryGetValue(key, out value) ? value : string.Empty;
        }

        private bool GetBool(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetValue(key), out value) ? value : defaultValue;
        }

        private string SubFolder(string name)
        {
            return Path.Combine(UserRoamingDataFolder, name) + Path.DirectorySeparatorChar;
        }

        private static string FolderOf(Environment.SpecialFolder folder)
        {
            return Path.Combine(Environment.GetFolderPath(folder), DATAFOLDERNAME) + Path.DirectorySeparatorChar;
        }
    }
}
