/*
 * Watches a settings file and rewrites plain-text credential entries in it as encrypted ones. The
 * constructor records the file's write time. Check parses the file when forced or when that time
 * has advanced, and handles four credential keys in turn. For each key it replaces the first plain
 * line with an "S"-prefixed encrypted line and marks older encrypted lines and extra plain copies
 * as removed. The file is written back only when a key was handled, and Check returns true only
 * then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.BelnoNix.Service
{
    public class ConfigChangedService
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(ConfigChangedService));
        private readonly string pathToConfig;
        /// <summary>
        /// Write time seen at construction or after the last parse; isConfigSettingModified reports
        /// a change only when the file's time is strictly later.
        /// </summary>
        private DateTime lastModTimeOfConfig;

        public ConfigChangedService(string pathToConfig)
        {
            this.pathToConfig = pathToConfig;
            lastModTimeOfConfig = FileUtil.GetLastWriteTime(this.pathToConfig);
        }

        /// <summary>
        /// Checks the configuration setting file for changes
        /// </summary>
        /// <returns>true if found, false if not</returns>
        public bool Check(bool forceParse = false)
        {
            log.Trace("ConfigChangedService running...");
            bool isChanged = false;
            if (forceParse || isConfigSettingModified())
            {
                //--found modification
                log.Info("Configuration settings/credentials are being parsed");
                try
                {
                    // Every line is trimmed, so prefix matches ignore leading whitespace, and the
                    // file is written back with the trimmed text.
                    string[] lines = File.ReadAllLines(pathToConfig, Encoding.UTF8).Select(l => l.Trim()).ToArray();
                    
                    //--Parse values from .config file, copy with encrypt
                    var keysToEncrypt = new List<string>();
                    keysToEncrypt.Add(AFConfigSettings.USERACCOUNT);
                    keysToEncrypt.Add(AFConfigSettings.PASSWORDACCOUNT);
                    keysToEncrypt.Add(AFConfigSettings.PROXYSERVERUSER);
                    keysToEncrypt.Add(AFConfigSettings.PROXYSERVERPASSWORD);

                    foreach (string key in keysToEncrypt)
                    {
                        //--get unencrypted credentials
                        List<string> rawConfigSetting = getRawConfigSetting(lines, key);
                        // A key counts as present when any line starts with it, ignoring case;
                        // zero matches leaves the file untouched for that key.
                        if (rawConfigSetting.Count > 0)
                        {
                            log.Debug("Found unencrypted key: " + key);
                            
                            //--remove encrypted credentials, if any exist
                            var encryptedCreds = getRawConfigSetting(lines, "S" + key);
                            foreach (var matchingLine in encryptedCreds)
                            {
                                //--mark existing encrypted key value as removed
                                int indexFound = findIndex(lines, matchingLine);
                                lines[indexFound] = "# REMOVED*** " + lines[indexFound];
                            }

                            //--encrypt credential and replace line
                            encryptSetting(lines, rawConfigSetting, key);

                            //--remove any duplicates
                            if (rawConfigSetting.Count > 1)
                            {
                                foreach (var matchingLine in rawConfigSetting)
                                {
                                    // encryptSetting has already replaced the first plain line, so
                                    // its search gives -1 here, while the remaining copies are
                                    // still found and marked.
                                    int indexFound = findIndex(lines, matchingLine);
                                    if (indexFound != -1)
                                    {
                                        lines[indexFound] = "# REMOVED*** " + lines[indexFound];
                                    }
                                }
                            }
                            isChanged = true;
                        }
                    }
                    if (isChanged)
                    {
                        File.WriteAllLines(pathToConfig, lines, Encoding.UTF8); //write all lines
                    }
                    // Refreshing after this method's own write keeps that write from being seen as
                    // a new change on the next tick.
                    lastModTimeOfConfig = FileUtil.GetLastWriteTime(pathToConfig); //set/refresh timestamp regardless of changes
                }
                catch (System.Exception e)
                {
                    log.Error("Exception while attempting to process config file", e);
                }
            }
            return isChanged;
        }

        private bool isConfigSettingModified()
        {
            bool modified = false;
            var currModTime = new DateTime(1);
            if (FileUtil.IsFileAvailable(pathToConfig))
            {
                try
                {
                    currModTime = FileUtil.GetLastWriteTime(pathToConfig);
                    modified = (currModTime > lastModTimeOfConfig);
                }
                catch (System.Exception)
                {
                    // An unreadable write time counts as unchanged, so the next timer tick tries
                    // again.
                    modified = false;
                }
            }
            else
            {
                log.Warn("File is NOT available or in-use - " + pathToConfig);
            }

            return modified;
        }


        private void encryptSetting(string[] lines, List<string> keyValuePairs, string key)
        {
            string rawConfig = keyValuePairs[0];
            int index = findIndex(lines, rawConfig);

            // The split happens at the first '=' only, so "KEY=a=b" yields a value of "a=b"; with
            // RemoveEmptyEntries, "KEY=" yields one part and takes the else branch.
            var keyValue = rawConfig.Split(new[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (keyValue.Length == 2)
            {
                string encryptedText = SecurityUtil.Encrypt256(keyValue[1]);
                lines[index] = "S" + key + "=" + encryptedText;
            }
            else
            {
                // The key is kept with an empty value, so the entry still exists in the encrypted
                // form.
                lines[index] = "S" + key + "=";
            }
        }


        private List<string> getRawConfigSetting(string[] lines, string key)
        {
            // Matching is a prefix test that ignores case under the current thread's culture.
            return lines.Where(o => o.StartsWith(key, true, Thread.CurrentThread.CurrentCulture)).ToList<string>();
        }

        private int findIndex(string[] lines, string searchStr)
        {
            return Array.FindIndex(lines, row => row.StartsWith(searchStr, true, Thread.CurrentThread.CurrentCulture));
        }

    }
}
