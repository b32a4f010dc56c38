using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;

using log4net;
using log4net.Config;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.PostScriptWriter.Properties;


namespace FenteRa.SeldaNor.PostScriptWriter
{
    /// <summary>
    /// Main Program class, also defines static Main method.
    /// This class only runs under Microsoft Windows, specifically under the REDMON PROC environment;
    /// Check registry settings for more information on how to setup REDMON ports in Windows.
    /// </summary>
    public class Program
    {
        #region constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Program()
        { }

        #endregion constructor
        #region variables

        // logger instance
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(Program));

        // includes a hack for to redirect output to a file in the user's profile since postscript conversion still read to a file for conversion to
        // an image for online moot rooms.
        // exit code
        private enum ExitCode
        {
            /// <summary>
            /// Exit codes returned from Main to the port monitor that started this process.
            /// </summary>
            NoError = 0,    // no exit code error,
            ConfigError = 1,  // there was an error reading configuration
            ProcessError = 2,  // there was an error starting the necessary process
            IOError = 3,   // there was an error reading and writing Stream
        }
        #endregion variables


        /// <summary>
        /// Main Method.  Control starts here. InetCntrCmd (installed with InetCntrPrint) runs this method to write a Postscript
        /// output file. By default postscript output files are written to the 
        /// C:\Program Files(x86)\AF Client Printer folder and are then send to postscript2image subfolder for pdf and jpg conversion.
        /// dll.
        /// NOTE: This method must also set the exit code appropriately as all good Windows
        /// programs should.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        /// 
        [STAThread]
        public static int Main(string[] args)
        {
            // config appsettings.xml
            XmlConfigurator.Configure();

            // The logger is set up by the Configure call above, before any log line is written.
            log.Info("SeldaNor PostscriptWriter (version " + AFConvertUtil.AssemblyVersionToString() + ")");
            log.Info("Started new print job for " + ProcessUtil.GetEnvironmentVar("REDMON_USER"));

            // enviroment variable REDMON_USER for actual user name that printed the document.
            log.Info("User account running as " + WindowsIdentity.GetCurrent().Name);

            // The base directory for the application - only relevant when running under execution environment of InetCntrPrint.
            // If not the set the base directory for either AFPrint or the PostScriptWriter from where the application is executed
            log.Info("Base directory " + AppDomain.CurrentDomain.BaseDirectory);

            // command (seldanor print server)
            string afprintClientCmd =
                System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "afprint.exe");

            // property settings and print folders
            string propFileName =
                System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seldanor.properties");

            // The properties file path is the same one passed to the GUI as its first argument.
            AFConfigSettings afSettings = new AFConfigSettings(propFileName);

            // Exits before the GUI starts or stdin is read, so nothing is spooled.
            if (afSettings.LoadProperties() == false)
            {
                // string that aggregates the error messsages if any are found
                string errorMessages = afSettings.GetAllErrorMessages();

                MessageBox.Show("Error loading SeldaNor.properties, stopping print job.", "AFPrint - Critical Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                log.Error("Error loading SeldaNor.properties: Postscript file not written" + "\n" + errorMessages);
                return (Int32)ExitCode.ConfigError;
            }

            // cocode from properties file
            string cocode = afSettings.Cocode;
            // The cocode becomes part of every spool and cancel file name, so a blank value stops
            // the job here.
            if (string.IsNullOrWhiteSpace(cocode))
            {
                MessageBox.Show("SeldaNor settings validation error - cocode, stopping print job.",
                                "AFPrint - Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                log.Error("Cocode was not found in setting file");
                return (Int32)ExitCode.ConfigError;
            }


            // replace with user setting size
            int readBlockSize = Settings.Default.BlockSize;

            // generate a random guid for the output file
            Guid guid = Guid.NewGuid();

            // add cocode and guid to form a new file name;
            string fileName = FileUtil.GetBaseFileName(cocode, guid.ToString());

            // file that the document will print to (canform this name with guid)
            string stdPSFileName = afSettings.SpoolFolder + fileName + ".ps";
            // SpoolFolder is joined by plain string concatenation, so it needs its trailing
            // separator.
            log.Info("filename of .ps and path for spoolfolder = " + stdPSFileName);


            // spool directory where the output postscript is written to
            DirectoryInfo spoolDir =
                new DirectoryInfo(Sanitizer.SanitizeFileName(afSettings.SpoolFolder));
            // Create also builds any missing parent folders; on failure it throws before the try
            // block, so Main ends without one of its exit codes.
            if (!spoolDir.Exists)
                spoolDir.Create();

            // 3/20/2013 - Reverse of "fix" - now spool directory as opposed to C:\Program Files(x86)\AF Client Printer\*Folder
            // the cancel printing directory that needs to be created to keep track of user requests to cancel out a
            // print job from the PrintStatus dialog.
            DirectoryInfo cancelPrintDir =
                new DirectoryInfo(Sanitizer.SanitizeFileName(afSettings.CancelPrintFolder));
            if (!cancelPrintDir.Exists)
                cancelPrintDir.Create();

            // the fail folder that needs to be created to keep track of any postscript jobs that were not to be printed
            // due to some error.
            DirectoryInfo failDir =
                new DirectoryInfo(Sanitizer.SanitizeFileName(afSettings.FailFolder));
            // The fail and retry folders are only created here and are not otherwise used in this
            // program.
            if (!failDir.Exists)
                failDir.Create();

            // the retry folder that needs to be created to keep track of any postscript jobs that 
            // should attempted to be printed later.
            DirectoryInfo retryDir =
                new DirectoryInfo(Sanitizer.SanitizeFileName(afSettings.RetryFolder));
            if (!retryDir.Exists)
                retryDir.Create();

            // REDMON session ID under which this process actually runs under.  It is not session
            // 0 actually.
            string sessionId = ProcessUtil.GetEnvironmentVar("REDMON_SESSIONID");
            // Only checked later for being blank; a missing variable leads to ProcessError.
            log.Info("REDMON sessionId: " + sessionId);

            // create the class necessary for spinning off another process on Windows 7 or 
            // later with UAC.

            ProcessLauncher launcher = new ProcessLauncher(sessionId);

            // read all input from the redmon port stdin
            Stream stdin = Console.OpenStandardInput();

            // The GUI is started before any input is read, so it is up while the job is being
            // spooled.
            try
            {
                // launch the SeldaNor GUI and pass in the guid
                try
                {
                    // pass in parameters for the .xml file and guid for the batch print job
                    List<string> argsToCommand = new List<string>();

                    // pass along properties file
                    argsToCommand.Add(propFileName);

                    // second parameter is the guid
                    argsToCommand.Add(guid.ToString());

                    // launch the SeldaNor GUI
                    log.Debug("Launch SeldaNor GUI...");
                    // The GUI gets the properties file and the job guid; the guid is also in the
                    // spool file name.
                    launcher.CreateProcess(afprintClientCmd, argsToCommand);

                    log.Info("SeldaNor CreateProcess successful...");
                }
                catch (Exception cpE)
                {
                    log.Error("Error starting SeldaNor GUI", cpE);

                    MessageBox.Show("Critical error occurred lauching SeldaNor.  Please contact the Help Desk.",
                    "AFPrint - Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    log.Error("Print job cancelled, Postscript file not written");
                    // Returns before any input is read; stdin is closed by the finally block.
                    return (Int32)ExitCode.ProcessError;
                }


                // now perform reading of stdin
                byte[] bytes = new byte[readBlockSize];

                // always read bytes
                int readResult = readFromStdIn(bytes, stdin);

                // set flag when cancel is encountered
                bool cancelled = false;
                // track total bytes read from stdin
                int totalBytesRead = readResult;


                // CreateNew throws if the file already exists, so the fresh guid in the name keeps
                // each job from overwriting another.
                using (FileStream psOutput = new FileStream(Sanitizer.SanitizeFileName(stdPSFileName),
                                                            FileMode.CreateNew, FileAccess.Write, FileShare.None))
                {
                    // loop as long as cancelled is set to false and 
                    // check after each read
                    while (readResult > 0 && !cancelled)
                    {
                        // write to output stream
                        psOutput.Write(bytes, 0, readResult);

                        // A read that returns zero ends the loop at the next check.
                        readResult = readFromStdIn(bytes, stdin);
                        // Counts in an int, so a job over about 2 GB would overflow this total.
                        totalBytesRead += readResult;

                        // check for printing cancelled for every read step
                        cancelled = checkForCancelPrint(fileName, afSettings.CancelPrintFolder);
                    }

                    // When the loop ended through a cancel, this is false and nothing is logged.
                    if (readResult == 0)
                    {
                        log.Info("Read byte count == 0, done reading entire file");

                    }
                }

                // log total bytes read in
                log.Info("Total bytes read = " + totalBytesRead.ToString());

                // determine if the file was cancelled
                log.Debug("Cancelled = " + cancelled.ToString());

                // check for cancelled variable being set to true 
                if (cancelled)
                {
                    // A cancelled job still returns NoError.
                    log.Info("Print was cancelled by user for file: '" + stdPSFileName + "'");

                    // attempt to delete file and the cancelled print request
                    // if both are to be deleted
                    if (deleteFile(stdPSFileName))
                        deleteFile(afSettings.CancelPrintFolder + fileName + ".xml");
                }
                else
                {
                    log.Info("Successfully printed to PostScript file: '" + stdPSFileName + "'");
                }

                return (Int32)ExitCode.NoError;
            }
            catch (Exception ioE)
            {
                // exceptions during write and read directly to stdin are caught in this block
                // and end processing of this utility.
                log.Error("Error occurred writing postscript file", ioE);
                // The CloseWindow call below does not throw, so the file cleanup still runs.
                string errorMessage = "Critical error occurred writing Postscript output.  \nThe file maybe unreadable. Please contact the Help Desk.";

                // close the GUI and clean up the partial output
                launcher.CloseWindow(Resources.SeldaNorWinTitle);
                // deleteFile catches its own errors, so this cleanup cannot replace the IOError
                // exit code with an exception.
                if (deleteFile(stdPSFileName))
                    deleteFile(afSettings.CancelPrintFolder + fileName + ".xml");

                MessageBox.Show(errorMessage, "AFPrint - Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // After an exception, the finally block below still closes stdin before the exit
                // code is returned.
                return (Int32)ExitCode.IOError;
            }
            finally
            {
                log.Info("finally block executing - cleanup of stdin");
                // stdin is never null here; the check only guards the Close call.
                if (stdin != null)
                    stdin.Close();
            }
        }


        /// <summary>
        /// Utility method.  Read streams from the STDIN of a Windows application as input.
        /// When this call to Reas() returns a value of zero then all stream processessing is complete.
        /// </summary>
        /// <param name="bytes">Byte array to pass in</param>
        /// <param name="stdin">Stream - standard in input</param>
        /// <returns>Int bytes read from standard in</returns>
        private static int readFromStdIn(byte[] bytes, Stream stdin)
        {
            int bytesRead = 0;


            // A stream that cannot be read yields 0, which reads as end of input and ends the job
            // with an empty file.
            if (stdin.CanRead)
            {
                // Read may return fewer bytes than the buffer holds, so callers must write only
                // the returned count.
                bytesRead = stdin.Read(bytes, 0, bytes.Length);
                log.Trace("read stdin, bytes read = " + bytesRead.ToString());
            }

            return bytesRead;
        }

        // checks for the existence of previously confirmed cancel printing request from the GUI application using the .xml
        // file.
        private static bool checkForCancelPrint(string fileName, string cancelPath)
        {
            bool canceled = false;

            // check for existence of .xml file

            if (File.Exists(cancelPath + fileName + ".xml"))
                canceled = true;

            // Only the file's existence counts; its content is not read.
            return canceled;
        }

        // overloaded version of delete file, this version returns true or false depending on
        // success of either.
        private static bool deleteFile(string fileName)
        {
            // A missing file counts as success because there is nothing left to remove.
            bool success = false;

            try
            {
                // Existence is checked on the raw name but the delete uses the sanitized name; if
                // these differ, the delete may act on another path.
                if (File.Exists(fileName))
                {
                    File.Delete(Sanitizer.SanitizeFileName(fileName));
                    log.Info("Cleanup of file '" + fileName + "' is complete");
                    success = true;
                }
                else
                    success = true; // if the file does not exist then we have nothing to clean-up and we were
                // previously successful
            }
            catch (Exception)
            {
                // Any failure to delete is reported as false and never thrown.
                success = false;
            }

            return success;
        }

    }
}
