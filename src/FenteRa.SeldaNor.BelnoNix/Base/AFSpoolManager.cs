using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.Entity;

namespace FenteRa.SeldaNor.Base
{
    /// <summary>
    /// The spool rows of the bulk merge: one row for each PDF spooled into the spool folder
    /// (roaming data folder + SPOOLFOLDERNAME).
    /// </summary>
    public class AFSpoolManager
    {
        private readonly BelnoNixDao oBelnoNixDao = new BelnoNixDao();

        /// <summary>
        /// Records each spooled PDF that has no row yet, and returns the rows neither processed nor
        /// on hold, in the order spooled, with their files.
        /// </summary>
        public void PrepareMergedFile(out List<int> spoolIDs, out List<string> fileNames, out bool internetConnection)
        {
            List<int> ids = new List<int>();
            List<string> files = new List<string>();
            string spoolFolder = Path.Combine(AFConfigPathManager.Instance.SeldaNorRoamingDataFolder, AFConfigSettings.SPOOLFOLDERNAME);

            oBelnoNixDao.Update(store =>
            {
                if (Directory.Exists(spoolFolder))
                {
                    foreach (string file in Directory.GetFiles(spoolFolder, "*.pdf").OrderBy(f => f, StringComparer.Ordinal))
                    {
                        if (!store.SpoolRecords.Any(r => r.FileName == file))
                        {
                            int next = store.SpoolRecords.Count == 0 ? 1 : store.SpoolRecords.Max(r => r.SpoolID) + 1;
                            store.SpoolRecords.Add(new AFSpoolRecord() { SpoolID = next, FileName = file });
                        }
                    }
                }
                foreach (AFSpoolRecord record in store.SpoolRecords.Where(r => !r.Processed && !r.OnHold && File.Exists(r.FileName)))
                {
                    ids.Add(record.SpoolID);
                    files.Add(record.FileName);
                }
            });
            spoolIDs = ids;
            fileNames = files;
            internetConnection = NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Records the file that goes to scan-doc for these rows.
        /// </summary>
        public void PrepareTransferObject(List<int> spoolIDs, string fileName)
        {
            UpdateRows(spoolIDs, r => r.MergedFileName = fileName);
        }

        public void MarkBulkProcessed(List<int> spoolIDs)
        {
            UpdateRows(spoolIDs, r => { r.Processed = true; r.OnHold = false; });
        }

        public void MarkBulkOnHold(List<int> spoolIDs)
        {
            UpdateRows(spoolIDs, r => r.OnHold = true);
        }

        public void UpdateMergedFileInfo(List<int> spoolIDs, string mergedFileName, string errorText)
        {
            UpdateRows(spoolIDs, r => { r.MergedFileName = mergedFileName; r.ErrorText = errorText; });
        }

        private void UpdateRows(List<int> spoolIDs, Action<AFSpoolRecord> change)
        {
            oBelnoNixDao.Update(store =>
            {
                foreach (AFSpoolRecord record in store.SpoolRecords.Where(r => spoolIDs.Contains(r.SpoolID)))
                {
                    change(record);
                }
            });
        }
    }
}
