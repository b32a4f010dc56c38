// Stand-in for the AF Client, the native host program behind BelnoNixFacade's IntPtr instance (BelnoNix):
// open an instance, log in, hand out the returned documents with their attachments and hashes, and
// accept a file by "scan-doc". It keeps everything in its home folder ($AFCLIENT_HOME, else
// <LocalApplicationData>/AFClient):
//   users                          one account a line, "user:password"
//   returned/<SubjectID>/          a returned document: document.properties (Subject=, ReceivedDateTime=,
//                                  Hash= as delivered) and its attachments (every other file, by name)
//   scan-doc/                      the files accepted by scan-doc
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AFClient
{
    public class ReturnedDocument
    {
        public string SubjectID { get; set; }
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<byte[]> Attachments { get; } = new List<byte[]>();
    }

    public static class AFClientApi
    {
        public const string DOCUMENTFILENAME = "document.properties";

        private static readonly Dictionary<IntPtr, bool> instances = new Dictionary<IntPtr, bool>();
        private static int lastHandle;

        public static string HomeFolder
        {
            get
            {
                string home = Environment.GetEnvironmentVariable("AFCLIENT_HOME");
                return string.IsNullOrEmpty(home)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AFClient")
                    : home;
            }
        }

        public static IntPtr Open()
        {
            lock (instances)
            {
                IntPtr handle = new IntPtr(++lastHandle);
                instances[handle] = false;
                return handle;
            }
        }

        public static bool Login(IntPtr handle, string user, string password)
        {
            string users = Path.Combine(HomeFolder, "users");
            bool known = File.Exists(users) && File.ReadAllLines(users).Any(line => line.Trim() == user + ":" + password);
            lock (instances)
            {
                CheckOpen(handle);
                instances[handle] = known;
            }
            return known;
        }

        public static List<ReturnedDocument> GetReturnedDocuments(IntPtr handle)
        {
            CheckLoggedIn(handle);
            List<ReturnedDocument> documents = new List<ReturnedDocument>();
            string returned = Path.Combine(HomeFolder, "returned");
            if (!Directory.Exists(returned))
            {
                return documents;
            }
            foreach (string folder in Directory.GetDirectories(returned).OrderBy(f => f, StringComparer.Ordinal))
            {
                string documentFile = Path.Combine(folder, DOCUMENTFILENAME);
                if (!File.Exists(documentFile))
                {
                    continue;
                }
                ReturnedDocument document = new ReturnedDocument() { SubjectID = Path.GetFileName(folder) };
                foreach (string line in File.ReadAllLines(documentFile))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        document.Attributes[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
                foreach (string attachment in Directory.GetFiles(folder).Where(f => Path.GetFileName(f) != DOCUMENTFILENAME).OrderBy(f => f, StringComparer.Ordinal))
                {
                    document.Attachments.Add(File.ReadAllBytes(attachment));
                }
                documents.Add(document);
            }
            return documents;
        }

        /// <summary>
        /// Accepts the file into scan-doc/; false when it cannot be taken.
        /// </summary>
        public static bool ScanDoc(IntPtr handle, string file)
        {
            CheckLoggedIn(handle);
            try
            {
                string inbox = Directory.CreateDirectory(Path.Combine(HomeFolder, "scan-doc")).FullName;
                File.Copy(file, Path.Combine(inbox, Path.GetFileName(file)));
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public static void Close(IntPtr handle)
        {
            lock (instances)
            {
                instances.Remove(handle);
            }
        }

        private static void CheckOpen(IntPtr handle)
        {
            if (!instances.ContainsKey(handle))
            {
                throw new InvalidOperationException("No AF Client instance " + handle);
            }
        }

        private static void CheckLoggedIn(IntPtr handle)
        {
            lock (instances)
            {
                CheckOpen(handle);
                if (!instances[handle])
                {
                    throw new InvalidOperationException("AF Client instance " + handle + " is not logged in");
                }
            }
        }
    }
}
