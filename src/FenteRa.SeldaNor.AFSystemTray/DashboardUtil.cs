/*
 * Reads the dashboard documents from XML at the given path. It returns null when the file is
 * missing, and retries a limited number of times after other IO errors.
 */
using FenteRa.SeldaNor.DortaRen;
using System;
using System.IO;

namespace FenteRa.SeldaNor.AFSystemTray
{
    public static class DashboardUtil
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(DashboardUtil));

        public static ZalnoNorManager ReadDashboardDocsFromXml(string dashboardPath, int retryCount)
        {
            try
            {
                return ZalnoNorManager.ReadDocumentsFromXml(dashboardPath);
            }
            catch (FileNotFoundException)
            {
                log.Warn(ZalnoNorManager.PRIMARY_FILENAME + " was not found");
                log.Warn("Looking for " + ZalnoNorManager.PRIMARY_FILENAME + " on path " + dashboardPath);
                // FileNotFoundException derives from IOException, so its catch must come first; a
                // missing file returns null without any retry.
                return null;
            }
            catch (IOException ioee)
            {
                int i = 1;

                log.Error("IO Error trying to read dashboard xml", ioee);

                ZalnoNorManager dashboard = null;
                // With retryCount 3, up to three more reads follow the failed first one; zero or a
                // negative count means no retry and a null result.
                while (i <= retryCount)
                {
                    try
                    {
                        // Pauses 22 ms before every retry, including the first.
                        System.Threading.Thread.Sleep(22);

                        log.Info("Attempting retry #" + i + " on dashboard xml");

                        dashboard = ZalnoNorManager.ReadDocumentsFromXml(dashboardPath);
                        break;
                    }
                    catch (Exception)
                    {
                        // Any exception type during a retry counts as a failed attempt.
                        i++;
                    }
                }
                if (dashboard == null)
                {
                    log.Warn("Error trying to read dashboard xml, exceeded " + retryCount + " attempts");
                }
                return dashboard;
            }
        }

    }
}
