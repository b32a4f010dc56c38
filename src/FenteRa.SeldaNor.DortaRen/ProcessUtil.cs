using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace FenteRa.SeldaNor.DortaRen
{
    /// <summary>
    /// Windows API calls used by the programs (starting the GUI for a print job, finding and closing
    /// its window, the named cancel event of the scanner status window) and a few process helpers.
    /// Strings are passed as ANSI (UTF-8 under Mono), except SendMessageW (UTF-16). Under Mono the
    /// four DLL names are mapped by FenteRa.SeldaNor.DortaRen.dll.config to a native stand-in.
    /// </summary>
    public static class ProcessUtil
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(ProcessUtil));

        /// <summary>File name of the tray (ZalnoNor dashboard) program in the install folder.</summary>
        public const string ZALNONOR_EXE = "FenteRa.SeldaNor.AFSystemTray.exe";

        [StructLayout(LayoutKind.Sequential)]
        public struct ProcessInformation
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public int dwProcessId;
            public int dwThreadId;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct StartUpInfo
        {
            public uint cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public uint dwX;
            public uint dwY;
            public uint dwXSize;
            public uint dwYSize;
            public uint dwXCountChars;
            public uint dwYCountChars;
            public uint dwFillAttribute;
            public uint dwFlags;
            public short wShowWindow;
            public short cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SecurityAttributes
        {
            public uint nLength;
            public IntPtr lpSecurityDescriptor;
            public int bInheritHandle;
        }

        [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern IntPtr SendMessageW(IntPtr hWnd, uint msg, IntPtr wParam, string lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint WaitForInputIdle(IntPtr hProcess, uint dwMilliseconds);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CreateProcess(string lpApplicationName, string lpCommandLine,
            ref SecurityAttributes lpProcessAttributes, ref SecurityAttributes lpThreadAttributes,
            [MarshalAs(UnmanagedType.Bool)] bool bInheritHandles, uint dwCreationFlags, IntPtr lpEnvironment,
            string lpCurrentDirectory, ref StartUpInfo lpStartupInfo, out ProcessInformation lpProcessInformation);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetConsoleWindow();

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll")]
        public static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes,
            [MarshalAs(UnmanagedType.Bool)] bool bManualReset, [MarshalAs(UnmanagedType.Bool)] bool bInitialState, string lpName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern IntPtr OpenEvent(uint dwDesiredAccess, [MarshalAs(UnmanagedType.Bool)] bool bInheritHandle, string lpName);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetEvent(IntPtr hEvent);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ResetEvent(IntPtr hEvent);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int OpenProcessToken(IntPtr processHandle, uint desiredAccess, ref IntPtr tokenHandle);

        /// <summary>
        /// The value of an environment variable, or an empty string when it is not set.
        /// </summary>
        public static string GetEnvironmentVar(string name)
        {
            return Environment.GetEnvironmentVariable(name) ?? string.Empty;
        }

        /// <summary>
        /// Makes sure the tray program (ZalnoNor dashboard and monitor), which sits in the same
        /// install folder, is running, and starts it when it is not.
        /// </summary>
        public static void CheckZalnoNorRunning()
        {
            try
            {
                if (IsZalnoNorRunning())
                {
                    return;
                }

                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ZALNONOR_EXE);
                if (!File.Exists(exe))
                {
                    log.Error("ZalnoNor program not found: " + exe);
                    return;
                }

                log.Info("ZalnoNor is not running, starting " + exe);
                var startInfo = Type.GetType("Mono.Runtime") != null
                    ? new ProcessStartInfo("mono", "\"" + exe + "\"")
                    : new ProcessStartInfo(exe);
                startInfo.UseShellExecute = false;
                startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                Process.Start(startInfo);
            }
            catch (System.Exception ex)
            {
                log.Error("Cannot check or start ZalnoNor", ex);
            }
        }

        /// <summary>
        /// Under Mono a managed program runs as "mono", so its command line is looked at too.
        /// </summary>
        private static bool IsZalnoNorRunning()
        {
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(ZALNONOR_EXE)).Length > 0)
            {
                return true;
            }
            if (!Directory.Exists("/proc"))
            {
                return false;
            }
            foreach (string dir in Directory.GetDirectories("/proc").Where(o => Path.GetFileName(o).All(char.IsDigit)))
            {
                try
                {
                    if (File.ReadAllText(Path.Combine(dir, "cmdline")).Split('\0').Any(o => Path.GetFileName(o) == ZALNONOR_EXE))
                    {
                        return true;
                    }
                }
                catch (System.Exception)
                {
                    // the process has ended meanwhile
                }
            }
            return false;
        }
    }
}
