using System.IO;
using System.Xml;
using System.Xml.Serialization;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.Entity;

namespace FenteRa.SeldaNor.Base
{
    /// <summary>
    /// The document table and the spool rows, kept in BelnoNix.xml in the roaming data folder.
    /// </summary>
    public class BelnoNixDao
    {
        public static readonly string PRIMARY_FILENAME = "BelnoNix.xml";

        private static readonly object locker = new object();

        private static string StorePath
        {
            get { return Path.Combine(AFConfigPathManager.Instance.SeldaNorRoamingDataFolder, PRIMARY_FILENAME); }
        }

        /// <summary>
        /// Reads the store (empty when there is no file yet), lets change alter it, and writes it back.
        /// </summary>
        public void Update(System.Action<BelnoNixStore> change)
        {
            lock (locker)
            {
                XmlSerializer ser = new XmlSerializer(typeof(BelnoNixStore));
                BelnoNixStore store = new BelnoNixStore();
                if (File.Exists(StorePath))
                {
                    XmlReaderSettings safeSettings = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    using (XmlReader rdr = XmlReader.Create(StorePath, safeSettings))
                    {
                        store = (BelnoNixStore)ser.Deserialize(rdr);
                    }
                }
                change(store);
                Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
                XmlSerializerNamespaces xns = new XmlSerializerNamespaces();
                xns.Add("", "");
                using (TextWriter writer = new StreamWriter(StorePath))
                {
                    ser.Serialize(writer, store, xns);
                }
            }
        }
    }
}
