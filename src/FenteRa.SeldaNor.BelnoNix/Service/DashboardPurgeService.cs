using System;
using System.Collections.Generic;
using System.Linq;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.BelnoNix.Service
{
	/// <summary>
	/// Removes the oldest AF dashboard records beyond the configured limit
	/// </summary>
	public class DashboardPurgeService
    {
        /// <summary>
        ///  The logger
        /// </summary>
        private static readonly SanitizerLogger log =
            SanitizerLogger.GetLogger(typeof(DashboardPurgeService));

        /// <summary>
        /// The Physical path to the data folder
        /// </summary>
        public string DataFolder { get; set; }


		 /// <summary>
		 /// The AF dashboard manager
		 /// <remarks>
		 /// Assigned as property to support unit Test
		 /// </remarks>
		 /// </summary>
		 public ZalnoNorManager DashboardManager { get; set; }


        /// <summary>
        /// Delete oldest dashboard records when dashboard exceeds configured max record limit
        /// </summary>
        public void Run()
        {
            log.Debug("DashboardPurgeService running...");

            // Any exception, including one from a null DashboardManager or a bad range, is logged
            // and swallowed, so the job never throws to its caller.
            try
            {
                var dashboardCount = DashboardManager.EventDetails.Count;
                // get the max record count from config
                var maxRecordCount = Properties.Settings.Default.DashboardMaxRecords;
                // Purging happens only when the count is strictly above the limit. A record count
                // equal to the limit leaves the file untouched.
                if (dashboardCount > maxRecordCount)
                {
                    log.Info("Dashboard record count has exceeded the max limit of " + maxRecordCount);

                    // get the oldest count items to delete
                    var itemsToBeDeleted = DashboardManager.EventDetails
                        .OrderByDescending(o => o.SubmittedOn).ToList().GetRange(maxRecordCount,
                            dashboardCount - maxRecordCount);

                    var deletingItems = new List<String>();

                    foreach (var item in itemsToBeDeleted)
                    {
                        log.Debug("ready to delete item with submitted date " + item.SubmittedOn);
                        // just keep the ids as the guids are unique
                        deletingItems.Add(item.CaseReference + item.MetadataGuid);
                    }

                    // A failed removal is only logged. The file is still rewritten, so whatever
                    // removal did succeed is persisted.
                    if (!DashboardManager.RemoveItems(deletingItems.ToArray()))
                    {
                        log.Error("Could not delete one or more dashboard items");
                    }
                    // persist
                    ZalnoNorManager.WriteDocumentsToXml(DashboardManager, DataFolder);
                }
            }
            catch (System.Exception e)
            {
                log.Error("Exception attempting to purge ZalnoNor records", e);
            }
        }


    }
}
