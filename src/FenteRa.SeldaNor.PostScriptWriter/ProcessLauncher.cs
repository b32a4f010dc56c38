using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Security.Principal;

using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.PostScriptWriter.Properties;

namespace FenteRa.SeldaNor.PostScriptWriter
{
    /// <summary>
    /// This utlity class is helper class for creating the SeldaNor GUI process from the InetCntrPrint job.
    /// This class uses PI/Invoke to P/Invoke calls to launch the GUI process via. Win32 CreateProcess function.
    /// UAC on Windows NT requires this method of launching a new interactive process.  At the time of writing
    /// .NET Process was blocking on WaitForInputIdle method.  
    /// </summary>
    /// <seealso cref="SeldaNor.PostScriptWriter.Program.Main(System.String[])"/>
    public class ProcessLauncher
    {
        #region Variables

        // Logging Type
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(ProcessLauncher));

        #endregion

        #region Properties
        /// <summary>
        /// session id of the current process
        /// </summary>
        public string SessionId { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ProcessLauncher()
        {
        }

        /// <summary>
        /// Constructor with sessionId as the sessionId variable
        /// </summary>
        /// <param name="sessionId"></param>
        public ProcessLauncher(string sessionId)
        {
            // The id is only checked for being non-blank when CreateProcess is called, so an empty
            // or null value from the environment is accepted here and fails later.
            this.SessionId = sessionId;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Utility method to start a process under sessionId, command to run, and arguments.
        /// DO NOT use this method directly to start a process.  Only use within the context of
        /// an InetCntrPrint server redmon port.
        /// </summary>
        /// <param name="command">Command to execute</param>
        /// <param name="commandArgs">Arguments to command</param>
        /// <exception cref="System.ArgumentException">Thrown when the session id is empty.</exception>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Method could in some cases be allowed to run without a session id.")]
        public void CreateProcess(string command, List<string> commandArgs)
        {
            // A missing REDMON_SESSIONID reaches here as null or blank and becomes an
            // ArgumentException, which the caller turns into the process error exit code.
            if (string.IsNullOrWhiteSpace(this.SessionId))
                throw new ArgumentException("SessionId cannot be null or empty string");

            // need Win32 P/Invoke calls for CreateProcess as UAC on Windows 7 blocks redmon from
            // launching the GUI.
            this.createProcessWin32(command, commandArgs);
        }

        /// <summary>
        /// Utility method to close a Windows VB SeldaNor GUI with a given Window Title.
        /// WinTitle parameter must match the window title to find.
        /// </summary>
        /// <param name="winTitle">Window Title to close</param>
        public void CloseWindow(string winTitle)
        {
            // Win32 WM_CLOSE message id; SendMessage blocks until the target window's message loop
            // has handled it.
            const uint WM_CLOSE = 0x0010;

            try
            {
                // find window and close
                IntPtr guiWin = ProcessUtil.FindWindow(null, winTitle);

                // FindWindow returns zero when no top-level window has exactly this title, so a
                // renamed or already closed window lands in the warning branch.
                if (guiWin != IntPtr.Zero)
                {
                    // Let's close the window 
                    if (ProcessUtil.SendMessage(guiWin, WM_CLOSE, IntPtr.Zero, IntPtr.Zero) != IntPtr.Zero)
                    {
                        // A window that handles WM_CLOSE returns zero, so only a non-zero result is
                        // a failure.
                        log.Error("Error closing SeldaNor GUI, GUI may not exist");
                    }
                }
                else
                {
                    log.Warn("Problem closing SeldaNor GUI, GUI not found");
                }
            }
            catch (Exception win32E)
            {
                // Every failure is logged and swallowed so that the caller's error cleanup can go
                // on to delete files and show its message.
                log.Error("Error closing SeldaNor GUI", win32E);
            }  // this method will not throw an exception
        }

        #endregion
        #region private
        /// <summary>
        /// Private method to actually launch a GUI process through P/Invoke 
        /// Win32 CreateProcess() function call.  Note that in the CreateProcess()
        /// call the first argument (moduleName) must be null since this is not your typical 
        /// ".NET" executable assembly.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Any exceptions that cause
        /// the process to not run from the Win32 call will be thrown as InvalidOperation.
        /// </exception>
        /// <param name="command">Command to execute</param>
        /// <param name="commandArgs">arguments to command</param>
        private void createProcessWin32(string command, List<string> commandArgs)
        {
            // this session ID of the process that this assembly runs in.  As of 5/10/2013, InetCntrPrint oddly execuates under
            // Session 0 when running with UAC on Windows 7.  The Win32 CreateProcessAsUser must work with a value that is greater than 0.
            ProcessUtil.ProcessInformation processInfo;
            // This is the active console session, not the id stored in SessionId; the id passed in
            // is only checked for being non-blank and is not used to launch.
            uint activeCosoleSessionId = ProcessUtil.WTSGetActiveConsoleSessionId();
            log.Info("Session ID this process is running inside = " + activeCosoleSessionId.ToString());

            // Created before the try so the finally block can close its handles; if CreateProcess
            // fails they stay zero.
            processInfo = new ProcessUtil.ProcessInformation();

            // StartUpInfo
            ProcessUtil.StartUpInfo startUpInfo = new ProcessUtil.StartUpInfo();

            try
            {
                // cb must hold the marshalled struct size or CreateProcess rejects the startup
                // info.
                startUpInfo.cb = (uint)Marshal.SizeOf(startUpInfo);

                ProcessUtil.SecurityAttributes processSecurity = new ProcessUtil.SecurityAttributes();
                processSecurity.nLength = (uint)Marshal.SizeOf(processSecurity);

                ProcessUtil.SecurityAttributes threadSecurity = new ProcessUtil.SecurityAttributes();
                threadSecurity.nLength = (uint)Marshal.SizeOf(threadSecurity);

                // Only the first two arguments are used; a list with fewer than two items throws
                // ArgumentOutOfRangeException, which the caller reports as a launch failure.
                string cmdString = quoteCommandString(command) + " " +
                    quoteCommandString(commandArgs[0]) + " " +
                    quoteCommandString(commandArgs[1]);

                // The logged command line contains the properties file path and the job guid.
                log.Info("command to run : " + cmdString);

                // Start Process
                if (ProcessUtil.CreateProcess(null,
                                        cmdString,
                                        ref processSecurity,
                                        ref threadSecurity,
                                        false,
                                        0,
                                        IntPtr.Zero,
                                        null,
                                        ref startUpInfo,
                                        out processInfo) == false)
                {
                    // throw exception
                    throw new InvalidOperationException("CreateProcess WINAPI Error #" + Marshal.GetLastWin32Error());
                }

                // Both handles returned by CreateProcess belong to this process and are closed in
                // the finally block.
                log.Info("processInfo.hProcess = " + processInfo.hProcess.ToString() +
                    ", processId = " + processInfo.dwProcessId.ToString());

                if (processInfo.hProcess != IntPtr.Zero)
                {
                    // Tell Windows to set focus on the console window first

                    IntPtr consoleWin = ProcessUtil.GetConsoleWindow();

                    // Foreground is first given to this process's console window, if any, so that
                    // a later SetForegroundWindow call on the GUI window is allowed.
                    ProcessUtil.SetForegroundWindow(consoleWin);

                    // Waits at most Settings.Default.WaitForGUIInitialize milliseconds; a timeout
                    // or error return is not treated as failure, and the launch goes on.
                    if (ProcessUtil.WaitForInputIdle(processInfo.hProcess, Settings.Default.WaitForGUIInitialize) == 0)
                    {
                        log.Info("The WaitForInputIdle result was satisfied successfully.");
                    }

                    // get process by process id of process started in CreateProcess
                    Process guiProcess = Process.GetProcesses().SingleOrDefault(p => p.Id == processInfo.dwProcessId);

                    // Null means the new process has already exited or was not in the snapshot,
                    // and the foreground step is skipped.
                    if (guiProcess != null)
                    {
                        // A setting of zero or less skips both the title polling and the
                        // foreground switch.
                        if (Settings.Default.MaxRetryForWindowTitle > 0)
                        {
                            // hold on a bit until the process starts
                            for (int i = 1; i <= Settings.Default.MaxRetryForWindowTitle; i++)
                            {
                                // MainWindowTitle is cached by the Process object, so the process
                                // is looked up again on each pass to see a newly created window.
                                if (!String.IsNullOrWhiteSpace(guiProcess.MainWindowTitle))
                                    break;
                                log.Debug("waiting for SeldaNor Window Title...");

                                // Polling at 100 ms per try gives about MaxRetryForWindowTitle ×
                                // 100 ms in total, e.g. 50 tries ≈ 5 seconds.
                                guiProcess = Process.GetProcesses().SingleOrDefault(p => p.Id == processInfo.dwProcessId);
                                if (guiProcess == null)
                                {
                                    log.Warn("SeldaNor process no longer exists.");
                                    break;
                                }
                                Thread.Sleep(100);
                            }

                            // This runs even if the title never appeared within the retries; the
                            // window is then found by its resource title below.
                            if (guiProcess != null)
                            {
                                log.Debug("MainWindowHandle from process = " + guiProcess.MainWindowHandle.ToString());
                                // find actual SeldaNor window and set it to the foreground
                                IntPtr newSeldaNorWindowHandle = ProcessUtil.FindWindow(null, Resources.SeldaNorWinTitle);
                                log.Info("newSeldaNorWindowHandle = " + newSeldaNorWindowHandle.ToString());
                                // If no window has exactly this title yet, the GUI is left where
                                // Windows placed it.
                                if (newSeldaNorWindowHandle != IntPtr.Zero)
                                {
                                    log.Debug("setting mainAFPrint window to foreground");
                                    ProcessUtil.SetForegroundWindow(newSeldaNorWindowHandle);
                                }
                            }
                        }
                        
                    }
                }
            }
            finally
            {
                // Runs on success and on failure; when CreateProcess failed both handles are still
                // zero.
                ProcessUtil.CloseHandle(processInfo.hProcess);
                ProcessUtil.CloseHandle(processInfo.hThread);
            }
        }

        /// <summary>
        /// Alternative version of CreateProcess using .NET Framework Process
        /// Call to .NET Process may block on WaitForInputIdle.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="commandArgs"></param>
        [Obsolete("SetForeground does not work", true)]
        private void createProcessDotNet(string command, List<string> commandArgs)
        {
            // This method is marked obsolete with error=true, so any call to it fails to compile.
            Process guiProc = new Process();

            String cmdString = quoteCommandString(command);
            String argString = quoteCommandString(commandArgs[0]) + " " +
                quoteCommandString(commandArgs[1]);

            log.Info("command to run : " + cmdString + " " + argString);

            // FileName is passed already wrapped in quotes by quoteCommandString.
            guiProc.StartInfo.FileName = cmdString;
            guiProc.StartInfo.Arguments = argString;

            guiProc.Start();

            log.Info("proc.handle = " + guiProc.Handle.ToString());


            // Fixed 7000 ms wait here, unlike the setting used by the Win32 path.
            uint waitResult = ProcessUtil.WaitForInputIdle(guiProc.Handle, 7000);
            log.Info("waitresult = " + waitResult.ToString());

            if (waitResult == 0)
            {
                log.Info("The WaitForInputIdle result was satisfied successfully.");
            }

            // having to resort to refreshing the handle since .NET 4 does not respect any InvalidOperationException
            // for WaitForInputIdle()
            while (guiProc.MainWindowHandle == IntPtr.Zero)
            {
                Thread.Sleep(100);
                guiProc.Refresh();
            }

            log.Info("mainwinhnd = " + guiProc.MainWindowHandle.ToString());

            Process[] mainAFPrintWinProc = Process.GetProcessesByName("afprint");

            log.Info("Process[] count = " + mainAFPrintWinProc.Length.ToString());

            // try to force change focus on SeldaNor - older code was not doing this
            ProcessUtil.SetForegroundWindow(guiProc.MainWindowHandle);
            // Close releases this Process object's resources; the GUI process keeps running.
            guiProc.Close();
        }

        /// <summary>
        /// Utiltity method to get proces owner - not required for anything in this app, just for debugging
        /// </summary>
        /// <returns></returns>
        public string GetProcessOwner()
        {
            IntPtr processHandle = Process.GetCurrentProcess().Handle;
            IntPtr accessToken = IntPtr.Zero;

            // 14 is passed as the desired-access mask for the token; a zero return means the token
            // could not be opened and an empty string is returned.
            int tokenOpened = ProcessUtil.OpenProcessToken(processHandle, 14, ref accessToken);
            string retStr = String.Empty;

            if (tokenOpened != 0)
            {
                WindowsIdentity windowsId = new WindowsIdentity(accessToken);
                log.Debug("Owner of process = " + windowsId.Owner + ":" + windowsId.Name);
                retStr = windowsId.Name;
            }
            return retStr;
        }


        /// <summary>
        /// Utility method to quote a command if required 
        /// </summary>
        /// <param name="commandStr"></param>
        /// <returns></returns>
        private string quoteCommandString(string commandStr)
        {
            // Null becomes an empty quoted pair, so the command line keeps its argument positions.
            String cmdString = commandStr == null ? @"""""" : commandStr;
            if(commandStr != null)
            {
                // Only a leading quote is checked; a value that already starts with a quote is
                // passed on as it is, and embedded quotes are not escaped.
                if (!commandStr.StartsWith("\""))
                {
                    cmdString = "\"" + cmdString + "\"";
                }
            }
            
            return cmdString;
        }

        #endregion
    }
}
