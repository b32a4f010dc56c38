/*
 * Keeps the dashboard's list of TransmitEventDetail entries, serialized as a dashboard root with
 * one document element per entry, plus an in-memory lookup by key that is not written to XML.
 * ReadDocumentsFromXml loads ZalnoNor.xml from a folder and then rebuilds the lookup with Init.
 * The indexer and RemoveItems change the list and the lookup together under one lock. The
 * WriteDocumentsToXml overloads save the list to that file or to a string.
 */
using FenteRa.SeldaNor.DortaRen.Domain;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen
{
  [XmlRoot("dashboard")]
  public class ZalnoNorManager
  {

        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(ZalnoNorManager));

        public static readonly string PRIMARY_FILENAME = "ZalnoNor.xml";

        public ZalnoNorManager()
    {
      dashboardItems = new List<TransmitEventDetail>();
      dashboardItemLookup = new Dictionary<string, TransmitEventDetail>();
      locker = new object();
    }

    /// <summary>
    /// XmlSerializer fills this get-only list by adding to the instance it returns, which is how
    /// deserialization populates dashboardItems. The lock covers only fetching the reference;
    /// callers then use the live list without it.
    /// </summary>
    [XmlElement("document")]
    public List<TransmitEventDetail> EventDetails
    {
      get
      {
        lock (locker)
        {
          return dashboardItems;
        }
      }
    }


    /// <summary>
    /// Returns null for an unknown key. Setting replaces in the list the entry the key held before,
    /// and adds the value only if that instance is not already there, so two keys can map to one
    /// list entry.
    /// </summary>
    public TransmitEventDetail this[string key]
    {
      get
      {
        lock (locker)
        {
          TransmitEventDetail value;
          dashboardItemLookup.TryGetValue(key, out value);
          return value;
        }
      }
      set
      {
        lock (locker)
        {
          TransmitEventDetail old;
          if (dashboardItemLookup.TryGetValue(key, out old) && old != value)
            dashboardItems.Remove(old);
          // Keys set here need not be CaseReference + MetadataGuid. The lookup is not saved,
          // though, so after a write and a read only the keys built by Init exist.
          dashboardItemLookup[key] = value;

          if (!dashboardItems.Contains(value))
            dashboardItems.Add(value);
        }
      }
    }

	/// <summary>
	/// The result reflects only the last key. For keys a then b, where a is removed and b is
	/// missing, the call returns false even though a was removed. An empty keys array returns
	/// false.
	/// </summary>
	public bool RemoveItems(params string[] keys)
	{
		bool wasRemoved = false;

		lock( locker )
		{
			foreach( string key in keys )
			{
				TransmitEventDetail tedFound;
				dashboardItemLookup.TryGetValue( key, out tedFound );

				if( tedFound != null )
				{
					wasRemoved = dashboardItemLookup.Remove( key );

					if( wasRemoved )
					{
						// The key has already left the lookup at this point, so false here only
						// reports that the list kept the item.
						if( !dashboardItems.Remove( tedFound ) )
						{
							log.Error( $"Did not remove TransmitEventDetail from dashboardItems List: {tedFound.CaseReference}" );
							wasRemoved = false;
						}
					}				
				}
				else
				{
					log.Warn( $"Did not remove TransmitEventDetail due to key not found: {key}" );
					wasRemoved = false;
				}
			}
		}

		return wasRemoved;
	}

	/// <summary>
	/// Builds the key CaseReference + MetadataGuid for each list entry. For duplicate keys the
	/// first entry wins, and later ones stay in the list without a lookup key. It is needed after
	/// deserializing because the lookup is not stored in the XML.
	/// </summary>
	private void Init()
    {
      foreach (TransmitEventDetail ted in EventDetails)
      {
        if (!dashboardItemLookup.ContainsKey(ted.CaseReference + ted.MetadataGuid))
          dashboardItemLookup.Add(ted.CaseReference + ted.MetadataGuid, ted);
      }
    }

    public static ZalnoNorManager ReadDocumentsFromXml(string dataFolder)
    {
      ZalnoNorManager dashboardMgr = null;
      XmlSerializer ser = new XmlSerializer(typeof(ZalnoNorManager));

      XmlReaderSettings safeSettings = new XmlReaderSettings();
      safeSettings.DtdProcessing = DtdProcessing.Ignore;
      safeSettings.XmlResolver = null;

      string pathToPrimary = Sanitizer.SanitizeFileName(Path.Combine(dataFolder, PRIMARY_FILENAME));
      // Unlike AFDocumentMetaData's reader, this throws when the file is missing. Deserialization
      // errors also propagate, because there is no catch.
      if (File.Exists(pathToPrimary))
      {
        // The file writer opens with FileShare.None, so this open fails while a write holds the
        // file, and a write fails while this stream is open.
        using (FileStream streamToPrimary = new FileStream(pathToPrimary, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
          using (XmlReader rdr = XmlReader.Create(streamToPrimary, safeSettings))
          {
            dashboardMgr = (ZalnoNorManager)ser.Deserialize(rdr);
          }
        }
      }
      else
      {
        throw new System.IO.FileNotFoundException("Could not find " + PRIMARY_FILENAME);
      }

      dashboardMgr.Init();
      return dashboardMgr;
    }

    // Returns true if the file is written, false if it wasn't
    public static bool WriteDocumentsToXml(ZalnoNorManager dashboardMgr, string path)
    {
      bool successful = true;

      string pathToPrimary = Sanitizer.SanitizeFileName(Path.Combine(path, PRIMARY_FILENAME));
      log.Info("WriteDocumentsToXml pathToPrimary: " + pathToPrimary);

      try
      {
        XmlSerializer ser = new XmlSerializer(typeof(ZalnoNorManager));

        // Remove namespace references when serializing, to avoid multiple root element errors when reading the xml
        XmlSerializerNamespaces xns = new XmlSerializerNamespaces();
        xns.Add("", "");
        // FileMode.Create truncates an existing file, and FileShare.None keeps other handles out
        // until the writer is disposed.
        using (TextWriter writer = new StreamWriter(File.Open(pathToPrimary, FileMode.Create, FileAccess.ReadWrite, FileShare.None)))
        {
          ser.Serialize(writer, dashboardMgr, xns);
        }
      }
      catch (System.Exception ex)
      {
        log.Error("Exception while writing ZalnoNorManager to an XML file", ex);
        successful = false;
      }

      return successful;
    }

    // Returns the serialized object as an XML string.
    public static string WriteDocumentsToXml(ZalnoNorManager dashboardMgr)
    {
      // Returns null instead of throwing when serialization fails.
      string xml = null;
      try
      {
        XmlSerializer ser = new XmlSerializer(typeof(ZalnoNorManager));
        XmlSerializerNamespaces xns = new XmlSerializerNamespaces();
        xns.Add("", "");

        using (Utf8StringWriter writer = new Utf8StringWriter())
        {
          ser.Serialize(writer, dashboardMgr, xns);
          xml = writer.ToString();
        }
      }
      catch (System.Exception ex)
      {
        log.Error("Exception while writing ZalnoNorManager to a string", ex);
        xml = null;
      }

      return xml;
    }

    /// <summary>
    /// Reads both collections under the lock, so a concurrent set or remove waits.
    /// </summary>
    public void Debug()
    {
      lock (locker)
      {
        log.Trace("items in dashboardItemLookup = " + dashboardItemLookup.Count);
        foreach (var kvp in dashboardItemLookup)
        {
          log.Trace("key=" + kvp.Key + ", value (caseid)=" + kvp.Value.CaseReference);
        }

        // EventDetails takes the same lock again; a thread can re-enter a lock it already holds,
        // so this does not block.
        log.Trace("items in EventDetails = " + EventDetails.Count);
        foreach (TransmitEventDetail ted in EventDetails)
        {
          log.Trace(
            "caseid=" + ted.CaseReference +
            ", metadataguid= " + ted.MetadataGuid +
            ", status= " + ted.Status);
        }
      }
    }

    private readonly List<TransmitEventDetail> dashboardItems;
    private readonly Dictionary<string, TransmitEventDetail> dashboardItemLookup; //key is CaseReferenceId + Guid
    /// <summary>
    /// The indexer, RemoveItems and Debug hold this lock across all their work on both collections.
    /// Init does not, and it runs before ReadDocumentsFromXml returns the instance.
    /// </summary>
    private readonly object locker;
  }
}
