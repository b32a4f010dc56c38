// Stand-in for the evidence hub server (SOAP service EvidenceTransmitWS_005 and its WebDAV store):
// command-line start. Usage: mono EvidenceHubStandIn.exe [port] [datafile] [storefolder]
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace EvidenceHubStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"];
            string dataFile = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["DataFile"];
            string store = args.Length > 2 ? args[2] : ConfigurationManager.AppSettings["StoreFolder"];
            if (!string.IsNullOrEmpty(dataFile) && !Path.IsPathRooted(dataFile) && !File.Exists(dataFile))
            {
                dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFile);
            }

            EvidenceHub.Start(string.IsNullOrEmpty(port) ? EvidenceHub.DefaultPort : int.Parse(port),
                string.IsNullOrEmpty(dataFile) ? null : dataFile, string.IsNullOrEmpty(store) ? null : store);
            Console.WriteLine("Evidence hub stand-in on http://127.0.0.1:" + EvidenceHub.Port + "/EvidenceTransmitWS_005, store " + EvidenceHub.StoreFolder);
            Console.WriteLine("Stop with Ctrl+C.");
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            EvidenceHub.Stop();
            return 0;
        }
    }
}
