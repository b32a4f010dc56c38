using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Security.Policy;

namespace FenteRa.SeldaNor.DortaRen
{
    public static class FileUtil
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(FileUtil));

        public static readonly string DASHBOARD_SHUTDOWNFILE = "__shutdown.das";

        /// <summary>
        /// Checks whether a file can be opened for read and write with no sharing. It returns false
        /// both for a file locked by another process and for a file that does not exist.
        /// </summary>
        public static bool IsFileAvailable(string fileFullPath)
        {
            try
            {
                using (FileStream inputStream = new FileStream(fileFullPath.SanitizeFileName(), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    //no need to do anything as failed to open stream would have pushed us to catch
                }
                return true;
            }
            catch (System.Exception)
            {
                //ignore exception and return false to signal failure
            }
            return false;
        }

        public static string GetBaseFileName(string cocode, string guid)
        {
            if (string.IsNullOrWhiteSpace(cocode) || string.IsNullOrWhiteSpace(guid))
            {
                throw new ArgumentException("Cocode and/or guid must not be empty or null");
            }
            return cocode + "_" + guid;
        }

        public static string CreateAFStdFileName(string cocode, string uniqueId, string filename)
        {
            return cocode + "_" + uniqueId + "_" + filename;
        }

        /// <summary>
        /// Reverses CreateAFStdFileName by dropping everything up to and including the second
        /// underscore. For example, "ABC_123_report.pdf" becomes "report.pdf". A name with fewer
        /// than two underscores, or one that ends at that underscore, is returned unchanged.
        /// </summary>
        public static string StripAFStdFileName(string filename)
        {
            int idx = StringUtil.GetNthIndex(filename, '_', 2);
            if (idx > -1)
            {
                if (idx < filename.Length - 1)
                {
                    return filename.Substring(idx + 1);
                }
            }
            return filename;
        }

        /// <summary>
        /// Deleting a missing file is not an error, and other errors are logged and swallowed.
        /// Callers must check the file themselves if the deletion matters.
        /// </summary>
        public static void DeleteFile(string fullPath)
        {
            var sanitizedFile = fullPath.SanitizeFileName();
            try
            {
                if (File.Exists(sanitizedFile))
                {
                    File.Delete(sanitizedFile);
                }
            }
            catch (System.Exception e)
            {
                log.Error("Error deleting file " + sanitizedFile, e);
            }
        }

        /// <summary>
        /// Tries up to retryCount times, 500 ms apart. With retryCount of 0 or less it never tries.
        /// Failures are only logged; nothing tells the caller whether the file was deleted.
        /// </summary>
        public static void DeleteFileRetry(string fullPath, int retryCount)
        {
            bool deleted = false;
            var sanitizedFile = fullPath.SanitizeFileName();
            for (int i = 1; !deleted && i <= retryCount; i++)
            {
                try
                {
                    if (File.Exists(sanitizedFile))
                    {
                        File.Delete(sanitizedFile);
                    }
                    // A missing file counts as deleted, so the loop ends.
                    deleted = true;
                }
                catch (System.Exception e)
                {
                    log.Error("Error deleting file " + sanitizedFile + ", error msg: " + e.Message);
                    log.Error("Retry count = " + i.ToString());
                    Thread.Sleep(500);
                }
            }
        }

        public static List<string> GetFilesByWildcard(string path, string pattern)
        {
            string[] files = null;

            // Directory.GetFiles also matches three-character extension patterns against longer
            // extensions; for example "*.pdf" can return "a.pdfx". The suffix filter below removes
            // those.
            int idx = pattern.IndexOf("*.");
            if (idx >= 0)
            {
                //this is an extension match so we will be safer
                //create an extension by removing everything up to and including the "*"
                string extension = pattern.Remove(0, idx + 1);

                // Length 4 means a dot plus three characters, such as ".pdf". Other lengths are
                // passed through unfiltered.
                if (extension.Length == 4)
                {
                    //extension already has the "."
                    files = Directory
                                .GetFiles(path, pattern, SearchOption.TopDirectoryOnly)
                                .Where(item => item.EndsWith(extension, true, System.Threading.Thread.CurrentThread.CurrentCulture))
                                .ToArray();
                }
                else
                {
                    files = Directory.GetFiles(path, pattern, SearchOption.TopDirectoryOnly);
                }
            }
            else
            {
                files = Directory.GetFiles(path, pattern, SearchOption.TopDirectoryOnly);
            }
            return files.ToList();
        }

        /// <summary>
        /// Gets the list of wildcard filtered files with the given path.  Not that we cannot handle filenames with extensions
        /// that "crisscross" i.e. I cannot search text files with an exclusion for readme files nor can I search for asspdf files
        /// </summary>
        /// <param name="path">the directory to use to search for the pattern</param>
        /// <param name="pattern">the pattern to search with in quotes</param>
        /// <param name="excludePattern">the pattern to exclude from the first set of files</param>
        /// <returns>the matching files that do not end with the exclude pattern</returns>
        public static List<string> GetFilesByWildcard(string path, string pattern, string excludePattern)
        {
            if (string.IsNullOrWhiteSpace(excludePattern))
            {
                return GetFilesByWildcard(path, pattern);
            }
            else
            {
                // The exclude pattern is a case-insensitive suffix test, not a wildcard. For
                // example, "readme.txt" excludes "x_readme.txt".
                return GetFilesByWildcard(path, pattern)
                    .Where(name => !name.EndsWith(excludePattern, true, System.Threading.Thread.CurrentThread.CurrentCulture))
                    .ToArray()
                    .ToList();
            }
        }

        public static DateTime GetLastWriteTime(string path)
        {
            try
            {
                return File.GetLastWriteTime(path);
            }
            catch (System.Exception e)
            {
                log.Error("Exception getting last write time", e);
                // The original exception is logged, but the one thrown does not carry it as an
                // inner exception.
                throw new IOException("Exception reading the last write time for " + path);
            }
        }

        /// <summary>
        /// Returns the entire file (as read using File.ReadAllText)
        /// </summary>
        /// <param name="path">the file to read</param>
        /// <returns>the contents of a file or an empty string on error</returns>
        public static string ReadAllText(string path)
        {
            string pathSanitized = path.SanitizeFileName();
            try
            {
                return File.ReadAllText(pathSanitized);
            }
            catch (System.Exception e)
            {
                log.Error("Exception trying to read entire file as string.\n" + e.GetType().ToString() + ":" + e.Message);
                return string.Empty;
            }
        }

        public static bool IsPostScriptFile(string path)
        {
            var retVal = false;

            // The test is case-sensitive, so "FILE.PS" is not treated as PostScript.
            if (path != null && path.EndsWith(".ps"))
            {
                retVal = true;
            }
            return retVal;
        }

    }
}
