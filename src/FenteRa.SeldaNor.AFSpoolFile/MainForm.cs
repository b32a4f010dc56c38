/*
 * Copies a batch of files, passed on the command line, into a spool folder under standard names,
 * then starts afprint.exe with the list of copied names. On load, readSettings checks the config
 * next to the executable and creates any missing work folders. gatherFiles then sorts the
 * pipe-separated arguments into files to copy and files over the size limit for their extension. A
 * BackgroundWorker copies the files off the UI thread, reports progress, and writes stub files for
 * the oversized ones. When it completes, the form either deletes what was copied (on cancel) or
 * launches afprint with the config path, the run's GUID and the name list. The fields set by
 * readSettings and gatherFiles are read later by the worker thread, so both must succeed first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.AFSpoolFile
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// One static logger is shared by the UI thread and the background worker.
        /// </summary>
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(MainForm));
        /// <summary>
        /// Filled by gatherFiles with the files within their size limit; handed to the worker
        /// through SpoolFileArgs.
        /// </summary>
        private readonly List<string> spoolFiles;
        /// <summary>
        /// Files over their extension's size limit; they get stubs in DoWork and a "[*]" entry in
        /// the afprint list.
        /// </summary>
        private readonly List<string> skippedFiles;
        /// <summary>
        /// Used as a plain string prefix; generated file names are appended without adding a
        /// separator.
        /// </summary>
        private string spoolFilePath;
        private string uploaderCocode;
        /// <summary>
        /// Kept as a field so the completion handler can pass the same Guid to afprint.
        /// </summary>
        private SpoolFileArgs runWorkerArgs;
        private string pathToConfig;
        private string pathToAFPrint;
        /// <summary>
        /// Starts at 1 rather than 0, so the percentage division in DoWork never divides by zero,
        /// even when every file is empty. Example: two 1000-byte files give a total of 2001, so
        /// each file counts as round(1000/2001*100) = 50.
        /// </summary>
        private long totalSpoolFilesSize = 1L;
        /// <summary>
        /// Set by readSettings; gatherFiles dereferences it, so it must be loaded first.
        /// </summary>
        private AFSettingsManager settingsMgr;

        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm()
        {
            // Runs first so the designer-created labels exist before their placeholder text is
            // cleared below.
            InitializeComponent();

            this.spoolFiles = new List<string>();
            this.skippedFiles = new List<string>();
            this.spoolFilePath = string.Empty;
            this.label_CurrentFileCopy.Text = string.Empty;
            this.label_ErrorMessage.Text = string.Empty;
            this.uploaderCocode = string.Empty;
            this.pathToConfig = string.Empty;
            this.pathToAFPrint = string.Empty;
        }

        /// <summary>
        /// Paths are resolved against the application base directory, not the current working
        /// directory.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.pathToConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seldanor.properties");
            this.pathToAFPrint = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "afprint.exe");

            // The && short-circuits, so gatherFiles runs only after settingsMgr is loaded. If
            // either step fails, the worker never starts and the form stays open showing the
            // error.
            if (this.readSettings() && this.gatherFiles())
            {
                this.runWorkerArgs = new SpoolFileArgs();
                this.runWorkerArgs.SpoolFiles = this.spoolFiles;
                this.runWorkerArgs.SkippedFiles = this.skippedFiles;
                // One GUID per run; it is embedded in every destination name and passed to
                // afprint.
                this.runWorkerArgs.Guid = Guid.NewGuid().ToString();

                // DoWork runs on a thread-pool thread; progress and completion come back on the UI
                // thread.
                this.backgroundWorker_CopyProgress.RunWorkerAsync(this.runWorkerArgs);
            }
        }

        /// <summary>
        /// Read AF CLient Setting file and validate key fields and create folders it missing
        /// </summary>
        /// <returns></returns>
        private bool readSettings()
        {
            var configSettings = new AFConfigSettings(this.pathToConfig);

            // Each failure branch follows the same pattern: log, show a message, disable Cancel
            // (no worker will run), return false.
            if (!configSettings.LoadProperties())
            {
                string logMessage = "SeldaNor settings LoadProperties() failed: " + configSettings.GetAllErrorMessages();
                log.Error(logMessage);
                this.label_ErrorMessage.Text = "SeldaNor settings file read error";
                this.button_Cancel.Enabled = false;
                return false;
            }

            // Validate cocode
            if (string.IsNullOrWhiteSpace(configSettings.Cocode))
            {
                log.Error("Cocode was not found in setting file");
                this.label_ErrorMessage.Text = "SeldaNor settings validation error - cocode";
                this.button_Cancel.Enabled = false;
                return false;
            }

            // Stored before the folder checks, so it is set even when readSettings later returns
            // false.
            this.spoolFilePath = configSettings.SpoolFolder;
            // checkAndCreateFolders shows its own error message and disables Cancel on failure.
            if (!this.checkAndCreateFolders(configSettings))
            {
                return false;
            }

            // Any exception from reading the AF settings is turned into a false return with a UI
            // message.
            try
            {
                // read AF settings from XML
                this.settingsMgr = AFSettingsManager.ReadAFSettingsFromXml(configSettings.DataRootFolder);
            }
            catch (Exception ex)
            {
                log.Error("Error reading AF settings while getting MaxEvidenceFileSize", ex);
                this.label_ErrorMessage.Text = "SeldaNor settings read error";
                this.button_Cancel.Enabled = false;
                return false;
            }

            // Assigned only after every check has passed.
            this.uploaderCocode = configSettings.Cocode;

            return true;
        }

        /// <summary>
        /// Check and create client folders if missing
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        private bool checkAndCreateFolders(AFConfigSettings settings)
        {
            // The four folders are handled in the same way and order (spool, retry, CancelPrint,
            // fail): create from the sanitized path if missing, then re-check the raw path. The
            // first one still missing stops the method.
            log.Debug("spool folder path = " + settings.SpoolFolder);
            if (!Directory.Exists(settings.SpoolFolder))
            {
                log.Info("Spool folder does not exist, attempting to create " + settings.SpoolFolder);
                Directory.CreateDirectory(Sanitizer.SanitizeFileName(settings.SpoolFolder));
            }

            if (!Directory.Exists(settings.SpoolFolder))
            {
                log.Error("Spool folder path did not exist, and to create Spool folder path " + settings.SpoolFolder);
                this.label_ErrorMessage.Text = "SeldaNor spool folder is not valid";
                this.button_Cancel.Enabled = false;
                return false;
            }

            log.Debug("Retry folder path = " + settings.RetryFolder);
            if (!Directory.Exists(settings.RetryFolder))
            {
                log.Info("Retry folder does not exist, attempting to create " + settings.RetryFolder);
                Directory.CreateDirectory(Sanitizer.SanitizeFileName(settings.RetryFolder));
            }

            if (!Directory.Exists(settings.RetryFolder))
            {
                log.Error("Retry folder path did not exist, and to create Retry folder path " + settings.RetryFolder);
                this.label_ErrorMessage.Text = "SeldaNor retry folder is not valid";
                this.button_Cancel.Enabled = false;
                return false;
            }

            log.Debug("CancelPrint folder path = " + settings.CancelPrintFolder);
            if (!Directory.Exists(settings.CancelPrintFolder))
            {
                log.Info("CancelPrint folder does not exist, attempting to create " + settings.CancelPrintFolder);
                Directory.CreateDirectory(Sanitizer.SanitizeFileName(settings.CancelPrintFolder));
            }

            if (!Directory.Exists(settings.CancelPrintFolder))
            {
                log.Error("CancelPrint folder path did not exist, and to create CancelPrint folder path " + settings.CancelPrintFolder);
                this.label_ErrorMessage.Text = "SeldaNor CancelPrint folder is not valid";
                this.button_Cancel.Enabled = false;
                return false;
            }

            log.Debug("Fail folder path = " + settings.FailFolder);
            if (!Directory.Exists(settings.FailFolder))
            {
                log.Info("Fail folder does not exist, attempting to create " + settings.FailFolder);
                Directory.CreateDirectory(Sanitizer.SanitizeFileName(settings.FailFolder));
            }

            if (!Directory.Exists(settings.FailFolder))
            {
                log.Error("Fail folder path did not exist, and to create FailFolder folder path " + settings.FailFolder);
                this.label_ErrorMessage.Text = "SeldaNor FailFolder folder is not valid";
                this.button_Cancel.Enabled = false;
                return false;
            }

            // Reached only when all four folders exist.
            return true;
        }

        /// <summary>
        /// Gather list of input files
        /// </summary>
        /// <returns></returns>
        private bool gatherFiles()
        {
            // Environment.CommandLine is the whole raw line, including the executable. Splitting
            // on "|" means paths with spaces need no quoting. Example:
            // "afspool.exe|C:\a.pdf|C:\b.txt" gives args[0] for the executable and two paths.
            // RemoveEmptyEntries drops empty segments, such as after a trailing pipe.
            string commandLine = Environment.CommandLine;
            log.Debug("afspool commandline = " + commandLine);
            string[] args = commandLine.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            // Validate command line parameters
            if (args.Length <= 1)
            {
                this.label_ErrorMessage.Text = "No files selected to process";
                this.button_Cancel.Enabled = false;
                return false;
            }

            log.Debug("AFPrint location = " + this.pathToAFPrint);
            // Checked before any copying, so a missing afprint stops the run before the spool
            // folder is touched.
            if (!File.Exists(this.pathToAFPrint))
            {
                this.label_ErrorMessage.Text = "AFPrint executable was not found";
                this.button_Cancel.Enabled = false;
                return false;
            }

            // This count includes entries that later turn out to be directories or missing.
            log.Info("Found " + (args.Length - 1) + " files to process");

            // args[0] is the exe name
            for (int i = 1; i < args.Length; i++)
            {
                // Entries that are not existing files are only logged. The method still returns
                // true even if both lists end up empty.
                if (File.Exists(args[i]))
                {
                    var fileInfo = new FileInfo(args[i]);
                    long fileSize = fileInfo.Length;
                    log.Trace("File " + i + "= " + args[i] + ", file size = " + fileSize);
                    // Added before the size test, so skipped files also count toward the progress
                    // total.
                    this.totalSpoolFilesSize += fileSize;

                    // Get the max file size for this file type
                    var maxFileSize = this.settingsMgr.GetMaxSizeByExt(fileInfo.Extension);
                    log.Info("For File Type: " + fileInfo.Extension + ", max file size: " + maxFileSize);

                    // A file exactly at the maximum size is still copied.
                    if (fileSize <= maxFileSize)
                    {
                        // add to be copied
                        this.spoolFiles.Add(args[i]);
                    }
                    else
                    {
                        // add to skipped files
                        this.skippedFiles.Add(args[i]);
                    }
                }
                else
                {
                    if (Directory.Exists(args[i]))
                    {
                        log.Warn("Skip directories in gatherFiles() - " + args[i]);
                    }
                    else
                    {
                        log.Warn("File not found during file gatherFiles() process - " + args[i]);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Copy each spool file to SeldaNor spool folder with cocode appended and
        /// and guid prepended
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_CopyProgress_DoWork(object sender, DoWorkEventArgs e)
        {
            // Running total of progress, clamped to 100 after each step.
            int totalPerCent = 0;
            SpoolFileArgs spoolArgs = e.Argument as SpoolFileArgs;
            var result = new FileCopyResult();
            result.Cancelled = false;
            // Assigned before the loop, so the completion handler receives the result even after a
            // break. Cancellation is reported through result.Cancelled, not e.Cancel.
            e.Result = result;

            foreach (string origFile in spoolArgs.SpoolFiles)
            {
                // Cancellation is checked only between files, so a copy that has started always
                // finishes.
                if (this.backgroundWorker_CopyProgress.CancellationPending)
                {
                    log.Info("User cancelled file copy operation");
                    result.Cancelled = true;
                    break;
                }

                // Get the filename without the path
                string filename = Path.GetFileName(origFile);
                var fileInfo = new FileInfo(origFile);
                long origFileSize = fileInfo.Length;

                // The destination is the spool prefix plus a standard name built from the cocode,
                // the run GUID and the original file name.
                string fileDest = Sanitizer.SanitizeFileName(this.spoolFilePath + FileUtil.CreateAFStdFileName(this.uploaderCocode, spoolArgs.Guid, filename));

                // Create a new file name, if the destination already exists
                fileDest = this.createFileWithUniqueBase(this.spoolFilePath, fileDest);

                // File.Copy does not overwrite. Any exception ends DoWork and arrives in
                // RunWorkerCompleted as e.Error.
                File.Copy(Sanitizer.SanitizeFileName(origFile), fileDest);

                // Make copied files writable - source files may be read-only
                File.SetAttributes(
                    Sanitizer.SanitizeFileName(fileDest),
                    File.GetAttributes(Sanitizer.SanitizeFileName(fileDest)) & ~FileAttributes.ReadOnly);

                // Save the files created by AFSpool
                result.FilesCopied.Add(fileDest);

                // Save the destination file - without the AFStdFile prefix (guid, cocode) for user message below
                result.DestFilenamesCopied.Add(FileUtil.StripAFStdFileName(Path.GetFileName(fileDest)));

                log.Info("Copy " + origFile + " to " + fileDest);

                // Create the progress bar percent
                int perCent = Convert.ToInt32((Convert.ToDouble(origFileSize) / Convert.ToDouble(this.totalSpoolFilesSize)) * 100);
                totalPerCent = totalPerCent + perCent;
                log.Debug("file runningPercent = " + totalPerCent);
                totalPerCent = totalPerCent > 100 ? 100 : totalPerCent;

                // The file name travels as UserState and is shown in the label by ProgressChanged.
                this.backgroundWorker_CopyProgress.ReportProgress(totalPerCent, filename);

                Thread.Sleep(200);
            }

            // Stubs are written only when the copy loop was not cancelled.
            if (!result.Cancelled)
            {
                // Create stub files for those over the max file size
                foreach (string skippedFile in spoolArgs.SkippedFiles)
                {
                    // Get the filename without the path
                    string filename = Path.GetFileName(skippedFile);

                    // Writes a short text stub under the standard name. This path does not go
                    // through createFileWithUniqueBase; AppendAllText creates the file, or appends
                    // to one with the same name.
                    File.AppendAllText(Sanitizer.SanitizeFileName(this.spoolFilePath + FileUtil.CreateAFStdFileName(this.uploaderCocode, spoolArgs.Guid, filename)), "File stub for large file");

                    // Progress bar percent for "file stubs"
                    int perCent = Convert.ToInt32(Convert.ToDouble(20971520) / Convert.ToDouble(this.totalSpoolFilesSize) * 100);
                    totalPerCent = totalPerCent + perCent;
                    log.Debug("large file runningPercent = " + totalPerCent);
                    totalPerCent = totalPerCent > 100 ? 100 : totalPerCent;
                    this.backgroundWorker_CopyProgress.ReportProgress(totalPerCent, "Skipping...." + filename);

                    Thread.Sleep(300);
                }

                // Forces the bar to full. The empty UserState leaves the label showing the last
                // file name.
                this.backgroundWorker_CopyProgress.ReportProgress(100, string.Empty);
            }

            Thread.Sleep(1000);
        }

        /// <summary>
        /// Update the status of the spooling ("file copy") process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_CopyProgress_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value must lie in Minimum..Maximum (0..100 by default); the clamps in
            // DoWork keep it there.
            this.progressBar_SpoolFiles.Value = e.ProgressPercentage;

            var filename = e.UserState as string;
            // An empty or whitespace UserState updates only the bar, not the label.
            if (!string.IsNullOrWhiteSpace(filename))
            {
                this.label_CurrentFileCopy.Text = filename;
            }
        }

        /// <summary>
        /// Once the spooling process is complete - AFSpool can take down actions:
        /// exiting the import or handleing the cancel condition
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker_CopyProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // First check for an error
            if (e.Error != null)
            {
                // The form stays open with a message mapped from the exception; files already
                // copied are left in place.
                this.button_Cancel.Enabled = false;
                this.label_ErrorMessage.Text = this.HandleException(e.Error);
                return;
            }

            // next determine if cancelled - cancellation is reported through FileCopyResult instead
            if (e.Cancelled)
            {
                log.Error("e.Cancelled should never be true");
                this.Close();
                return;
            }

            // else this is the normal exit
            var fileCopyResult = e.Result as FileCopyResult;
            if (fileCopyResult.Cancelled)
            {
                // clean up copied files
                log.Debug("User cancelled so delete copied files then close");
                this.label_CurrentFileCopy.Text = "Cleaning up...";
                bool error = false;
                // A failed delete does not stop the loop; every copied file gets a delete attempt.
                foreach (string file in fileCopyResult.FilesCopied)
                {
                    try
                    {
                        File.Delete(Sanitizer.SanitizeFileName(file));
                    }
                    catch (Exception ex)
                    {
                        error = true;
                        log.Error("Error deleting file during clean up", ex);
                    }
                }

                // If any delete failed, the form stays open with the message; otherwise it closes.
                if (error)
                {
                    this.label_ErrorMessage.Text = "Error removing all files during cleanup";
                    return;
                }

                this.Close();
            }
            else
            {
                // normal close
                log.Debug("Normal close of application");

                // create the files list to send to afprint
                var destFileNames = new StringBuilder();
                // Every entry is followed by "|", so the list ends with a trailing pipe.
                foreach (string file in fileCopyResult.DestFilenamesCopied)
                {
                    destFileNames.Append(file);
                    destFileNames.Append("|");
                }

                // Skipped files are listed by bare name with a "[*]" prefix; this reads the same
                // list the worker received.
                foreach (string file in this.skippedFiles)
                {
                    destFileNames.Append("[*]");
                    string filename = Path.GetFileName(file);
                    destFileNames.Append(filename);
                    destFileNames.Append("|");
                }

                // Now about to start the afprint process
                var afPrintOperations = new ProcessStartInfo();
                afPrintOperations.FileName = this.pathToAFPrint;
                // The format is quoted config path, GUID, then the quoted pipe list. Example:
                // "C:\app\seldanor.properties" <guid> "a.pdf|[*]big.tif|".
                afPrintOperations.Arguments = "\"" + this.pathToConfig + "\" " +
                                              this.runWorkerArgs.Guid + " \"" +
                                              destFileNames.ToString() + "\"";

                // This check rejects only null or empty strings; the string built above always
                // contains its quotes, so it is never empty.
                if (this.ValidateArguments(afPrintOperations.Arguments))
                {
                    log.Debug("startup args = " + afPrintOperations.Arguments);
                    // Process.Start may return null. Disposing the returned object releases the
                    // handle only; afprint keeps running.
                    Process afPrintProcess = Process.Start(afPrintOperations);
                    if (afPrintProcess != null)
                    {
                        afPrintProcess.Dispose();
                    }
                }
                // The form closes whether or not afprint was started.
                this.Close();
            }
        }

        /// <summary>
        /// Validate arguments for external process AFPrint
        /// Note that if arguments are incomplete AFPrint.exe will not start
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        private bool ValidateArguments(string arguments)
        {
            if (string.IsNullOrEmpty(arguments))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// User elected to cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // When no worker is running (for example, after a failed load), the click does
            // nothing.
            if (this.backgroundWorker_CopyProgress.IsBusy)
            {
                // CancelAsync only sets CancellationPending; DoWork sees it before its next file.
                this.backgroundWorker_CopyProgress.CancelAsync();
                this.button_Cancel.Enabled = false;
            }
        }

        /// <summary>
        /// Handle file system exceptions
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private string HandleException(Exception e)
        {
            // The order of the checks matters: PathTooLongException and FileNotFoundException
            // derive from IOException, so they must be tested before the general IOException case.
            log.Error("Error in copy process - background thread", e);

            if (e is UnauthorizedAccessException)
            {
                return "Security error sending files to AFPrint";
            }

            if (e is PathTooLongException)
            {
                return "The file name path is too long";
            }

            if (e is FileNotFoundException)
            {
                return "One or more files were not found.";
            }

            if (e is IOException)
            {
                return "General IO error sending file(s) to AFPrint-MultiSelect";
            }

            return "Unknown error sending file(s) to AFPrint-MultiSelect";
        }

        /// <summary>
        /// Create a base name unique from the destination folder
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="fileName"></param>
        /// <param name="maxAttempts"></param>
        /// <returns></returns>
        private string createFileWithUniqueBase(string folder, string fileName, int maxAttempts = 1024)
        {
            // The result is folder + base + extension, so folder must already end with a
            // separator, as the spool prefix does.
            String safeBase = Path.GetFileNameWithoutExtension(fileName);
            String extension = Path.GetExtension(fileName);

            // Takes a snapshot of the files, not subdirectories, present in the folder at call
            // time.
            HashSet<string> existing = new HashSet<string>(Directory.GetFiles(folder));

            List<string> baseNamesInFolder = new List<string>();
            foreach (string fullname in existing)
            {
                // Base names are lowercased, so the comparison ignores case and extensions.
                // Example: an existing "X_A.PDF" makes a new "x_a.doc" become "x_a_1.doc".
                baseNamesInFolder.Add(Path.GetFileNameWithoutExtension(fullname.ToLower()));
            }

            // Tries base, base_1, base_2 … up to base_(maxAttempts-1), and returns the first base
            // name not in use.
            for (int i = 0; i < maxAttempts; ++i)
            {
                string alt = (i == 0) ? string.Format("{0}", safeBase) : string.Format("{0}_{1}", safeBase, i);
                if (!baseNamesInFolder.Contains(alt.ToLower()))
                    return folder + alt + extension;
            }

            // Fails only if there is something really wrong
            throw new IOException("Could not create unique filename in "
                                    + maxAttempts + " attempts");
        }
    }
}
