/*
 * Gathers, once per process, the facts the telemetry reports about this machine, user and
 * installation. The Lazy instance runs the private constructor on the first read of Instance, and
 * only the constructor writes the properties, so they are fixed afterwards. The constructor reads
 * the Windows identity, the environment, DMI files, the endpoint config, seldanor.properties and
 * the network interfaces in turn. DMI reads and the network scan fall back to empty or offline
 * values instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Principal;
using Dynatrace.OpenKit.API;

namespace FenteRa.SeldaNor.DortaRen.OpenKit
{
    /// <summary>
    /// What the telemetry reports about this machine, user and installation. It fills itself once,
    /// from the machine, the seldanor.properties beside the program and the program's endpoint config.
    /// </summary>
    public sealed class AfOpenKitData
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(AfOpenKitData));
        /// <summary>
        /// With a factory, Lazy runs the constructor on one thread only, and if it throws, that
        /// exception is kept and rethrown on each later read of Instance; nothing retries.
        /// </summary>
        private static readonly Lazy<AfOpenKitData> instance = new Lazy<AfOpenKitData>(() => new AfOpenKitData());

        public static AfOpenKitData Instance => instance.Value;

        public string UserName { get; private set; }
        public string AFUserName { get; private set; }
        public string Cocode { get; private set; }
        public string ComputerName { get; private set; }
        public string LocalIPAddress { get; private set; }
        public long DeviceId { get; private set; }
        public string SeldaNorVersion { get; private set; }
        public string OperatingSystem { get; private set; }
        public string Manufacturer { get; private set; }
        public string Model { get; private set; }
        public ConnectionType ConnectionType { get; private set; }
        public string NetworkTechnology { get; private set; }
        public string WebserviceUrl { get; private set; }

        private AfOpenKitData()
        {
            UserName = WindowsIdentity.GetCurrent().Name;
            ComputerName = Environment.MachineName;
            SeldaNorVersion = AFConvertUtil.MainAppVersionToString();
            OperatingSystem = Environment.OSVersion.ToString();
            // Where /sys/class/dmi/id is absent, as on Windows, both values stay empty.
            Manufacturer = ReadDmi("sys_vendor");
            Model = ReadDmi("product_name");
            Uri endpoint = AFConfigSettings.GetEndpointUri();
            // A missing endpoint gives an empty string, so WebserviceUrl is never null.
            WebserviceUrl = endpoint == null ? string.Empty : endpoint.ToString();

            // FNV-1a of the machine name: the same device id on every run
            long hash = unchecked((long)14695981039346656037UL);
            // Upper-casing first means names that differ only in case give the same id.
            foreach (char c in ComputerName.ToUpperInvariant())
            {
                hash = unchecked((hash ^ c) * 1099511628211L);
            }
            // Clearing the sign bit keeps DeviceId zero or positive; for example, a hash of -5
            // becomes long.MaxValue - 4.
            DeviceId = hash & long.MaxValue;

            // BaseDirectory is the program's folder, so the file is found whatever the working
            // directory is.
            var settings = new AFConfigSettings(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seldanor.properties"));
            settings.LoadProperties();
            Cocode = settings.Cocode;
            AFUserName = settings.UserId;

            // These defaults stay when no interface qualifies or when the scan throws.
            LocalIPAddress = "127.0.0.1";
            ConnectionType = ConnectionType.Offline;
            NetworkTechnology = string.Empty;
            try
            {
                // The first interface that is up, is not loopback and has an IPv4 unicast address
                // wins; enumeration order decides when several qualify.
                var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up
                    && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
                if (nic != null)
                {
                    LocalIPAddress = nic.GetIPProperties().UnicastAddresses.First(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Address.ToString();
                    // Only Wireless80211 counts as Wifi; any other qualifying type, such as
                    // Ethernet, is reported as Lan.
                    ConnectionType = nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? ConnectionType.Wifi : ConnectionType.Lan;
                    NetworkTechnology = nic.NetworkInterfaceType.ToString();
                }
            }
            catch (System.Exception ex)
            {
                log.Warn("Cannot read the network interfaces", ex);
            }
        }

        /// <summary>
        /// Any read error gives an empty string, so missing or unreadable DMI data never stops the
        /// constructor.
        /// </summary>
        private static string ReadDmi(string name)
        {
            try
            {
                string path = Path.Combine("/sys/class/dmi/id", name);
                return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }
    }
}
