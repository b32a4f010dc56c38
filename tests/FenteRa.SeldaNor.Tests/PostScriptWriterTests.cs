/*
 * Runs the built PostScriptWriter exe under mono as a separate process against a throwaway install
 * folder, then checks its exit code, the spool folder and the arguments afprint.exe was started
 * with. The constructor copies the build output into a fresh temp folder. Each test calls Install
 * to write seldanor.properties and optionally build the argument-recording afprint.exe, then Start
 * to launch the process. It then writes the job to stdin and calls Finish to collect the exit
 * code. The spool and cancel paths are built under the XDG_CONFIG_HOME that Start sets, so
 * SpoolFiles only sees this process's files, and Dispose deletes everything at once.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using FenteRa.SeldaNor.DortaRen;
using Microsoft.CSharp;
using Xunit;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// PostScriptWriter as the print-port monitor runs it: the built exe from a copy of the
    /// install folder, the job on stdin, REDMON_USER/REDMON_SESSIONID set. The data folders go to a
    /// temp XDG_CONFIG_HOME (Mono's ApplicationData). afprint.exe is a small program that records
    /// its arguments. Error message boxes are closed by their title through ProcessUtil (the
    /// Windows API stand-in), as a user would.
    /// </summary>
    public class PostScriptWriterTests : IDisposable
    {
        private const string ExeName = "FenteRa.SeldaNor.PostScriptWriter.exe";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder; the "N"
        /// format gives 32 hex digits with no dashes.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "PostScriptWriterTests_" + Guid.NewGuid().ToString("N"));
        private readonly string install;
        private readonly string spool;

        public PostScriptWriterTests()
        {
            install = Path.Combine(folder, "inst");
            // Must stay under the XDG_CONFIG_HOME value set in Start (folder/cfg), or the tests
            // would look for spooled jobs where the program never writes them.
            spool = Path.Combine(folder, "cfg", "SeldaNor", "Spool");
            Directory.CreateDirectory(install);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary folder until some ancestor holds out/<ExeName>.
            while (!File.Exists(Path.Combine(dir, "out", ExeName)))
            {
                // BaseDirectory ends with a separator, and GetDirectoryName of "a/b/" returns
                // "a/b" itself, so without the TrimEnd the loop would never move up.
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Copies assemblies, native libraries, their .config files and anything named after
            // the exe. A fresh install therefore has no seldanor.properties and no afprint.exe
            // until Install adds them.
            foreach (string file in Directory.GetFiles(Path.Combine(dir, "out")).Where(o => o.EndsWith(".dll") || o.EndsWith(".so")
                || o.EndsWith(".dll.config") || Path.GetFileName(o).StartsWith(ExeName)))
            {
                File.Copy(file, Path.Combine(install, Path.GetFileName(file)));
            }
        }

        public void Dispose()
        {
            // The recursive delete removes the install copy, the spool and cancel folders and
            // afprint.args together.
            Directory.Delete(folder, true);
        }

        private void Install(string properties, bool withAFPrint)
        {
            File.WriteAllText(Path.Combine(install, "seldanor.properties"), properties);
            if (withAFPrint)
            {
                // Compiles a one-line program whose only work is writing each command-line
                // argument as a line of afprint.args next to itself. A test can then read back
                // exactly how PostScriptWriter launched it. With withAFPrint false it is never
                // built, which is how the missing-program case is produced.
                var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(install, "afprint.exe") };
                var result = new CSharpCodeProvider().CompileAssemblyFromSource(options, "class P { static void Main(string[] a) { "
                    + "System.IO.File.WriteAllLines(System.AppDomain.CurrentDomain.BaseDirectory + \"afprint.args\", a); } }");
                // A compile failure fails here, instead of surfacing later as the exit code of a
                // missing afprint.
                Assert.False(result.Errors.HasErrors);
            }
        }

        private Process Start()
        {
            // The exe path is quoted because the temp path may contain spaces. Redirected stdin
            // lets a test stream the job bytes and signal the end of the job by closing it.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(install, ExeName) + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
            };
            info.EnvironmentVariables["REDMON_USER"] = "tester";
            info.EnvironmentVariables["REDMON_SESSIONID"] = "1";
            // Makes mono treat paths case-insensitively and accept backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(folder, "cfg");
            return Process.Start(info);
        }

        // Waits for the exit code, closing the modal error box the program shows first.
        private static int Finish(Process process)
        {
            // Polls at most 600 times with 100 ms waits, about 60 seconds, looking for the error
            // box each round. Closing the box is what lets an erroring run reach its exit code.
            for (int i = 0; i < 600 && !process.WaitForExit(100); i++)
            {
                IntPtr box = ProcessUtil.FindWindow(null, "AFPrint - Critical Error");
                if (box != IntPtr.Zero)
                {
                    ProcessUtil.SendMessage(box, 0x0010, IntPtr.Zero, IntPtr.Zero);
                }
            }
            if (!process.HasExited)
            {
                // Killing before failing keeps a hung mono process from holding files open when
                // Dispose deletes the folder.
                process.Kill();
                Assert.True(false, "still running");
            }
            return process.ExitCode;
        }

        private string[] SpoolFiles()
        {
            // A spool folder that was never created counts as empty, so the failure tests pass
            // when nothing was spooled.
            return Directory.Exists(spool) ? Directory.GetFiles(spool) : new string[0];
        }

        [Fact]
        public void JobIsSpooledWholeAndAFPrintStartedWithPropertiesAndGuid()
        {
            Install("COCODE=1001\n", true);
            // 10000 bytes counting 0,1,…,255 and wrapping (256 becomes 0), so every byte value
            // occurs and any truncation or text conversion changes the content.
            byte[] job = Enumerable.Range(0, 10000).Select(o => (byte)o).ToArray();

            Process process = Start();
            // Writing to BaseStream bypasses the StreamWriter's encoding so the bytes arrive
            // unchanged; closing stdin ends the job.
            process.StandardInput.BaseStream.Write(job, 0, job.Length);
            process.StandardInput.Close();

            Assert.Equal(0, Finish(process));
            string psFile = Assert.Single(SpoolFiles());
            Assert.Equal(job, File.ReadAllBytes(psFile));
            string[] args = File.ReadAllLines(Path.Combine(install, "afprint.args"));
            // The second expected element is taken from args itself. This only checks that there
            // are exactly two arguments and that the first is the installed properties path. The
            // next assertion ties that GUID to the spool name, e.g. COCODE 1001 and GUID g give
            // 1001_g.ps.
            Assert.Equal(new[] { Path.Combine(install, "seldanor.properties"), args[1] }, args);
            Assert.Equal("1001_" + args[1] + ".ps", Path.GetFileName(psFile));
        }

        [Fact]
        public void CancelMarkerWrittenWhileReadingStopsTheJobAndIsRemoved()
        {
            Install("COCODE=1001\n", true);
            byte[] part = new byte[5000];

            Process process = Start();
            // Half of a zero-filled job is sent and flushed without closing stdin, so the program
            // is still reading when the marker appears.
            process.StandardInput.BaseStream.Write(part, 0, part.Length);
            process.StandardInput.BaseStream.Flush();
            // Waits up to about 30 seconds for the spool file, which shows the program has started
            // writing the job.
            for (int i = 0; i < 300 && SpoolFiles().Length == 0; i++)
            {
                Thread.Sleep(100);
            }
            string psFile = Assert.Single(SpoolFiles());
            // what afprint's cancel does: <CancelPrintFolder><cocode>_<guid>.xml
            string marker = Path.Combine(folder, "cfg", "SeldaNor", "CancelPrint", Path.GetFileNameWithoutExtension(psFile) + ".xml");
            File.WriteAllText(marker, "");
            // The rest of the job still arrives after the marker. Exit code 0 shows that
            // cancelling counts as a normal end, and the program deletes both the partial spool
            // file and the marker.
            process.StandardInput.BaseStream.Write(part, 0, part.Length);
            process.StandardInput.Close();

            Assert.Equal(0, Finish(process));
            Assert.False(File.Exists(psFile));
            Assert.False(File.Exists(marker));
        }

        [Theory]
        [InlineData("# no company code\nCOCODE=\n")]
        [InlineData("COCODE=1001\nSPASSWORD=not-encrypted\n")]
        public void ConfigErrorStopsBeforeAnythingIsSpooledOrStarted(string properties)
        {
            // Both data rows are expected to fail configuration with exit code 1.
            Install(properties, true);

            Process process = Start();
            // No job bytes are sent.
            process.StandardInput.Close();

            Assert.Equal(1, Finish(process));
            Assert.Empty(SpoolFiles());
            // No afprint.args means afprint.exe was never started, although it was installed.
            Assert.False(File.Exists(Path.Combine(install, "afprint.args")));
        }

        [Fact]
        public void MissingAFPrintGivesProcessErrorAndNoSpoolFile()
        {
            Install("COCODE=1001\n", false);

            Process process = Start();
            process.StandardInput.Close();

            // Exit code 2 separates a missing afprint from a configuration error (1).
            Assert.Equal(2, Finish(process));
            Assert.Empty(SpoolFiles());
        }
    }
}
