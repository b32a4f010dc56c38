/*
 * Tests AFSpoolFile in two ways. RunSendTo copies the built exe and its dlls into a temporary
 * install folder and compiles an afprint.exe there that writes its arguments to afprint.args. It
 * then runs the exe under mono with a pipe-separated path list and returns those recorded
 * arguments for the tests to compare with the copied spool files. ShowInProcess instead writes the
 * properties file into the test's base directory and shows MainForm directly, and the tests read
 * its private fields by reflection. The constructor saves any existing base-directory properties
 * file, and Dispose restores or deletes it, then resets XDG_CONFIG_HOME and deletes the temp
 * folder.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FenteRa.SeldaNor.AFSpoolFile;
using Microsoft.CSharp;
using Xunit;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// AFSpoolFile. The copy jobs run the built exe from a copy of the install folder with the
    /// command line a shell "send to" gives (exe|path|path|), the data folders in a temp
    /// XDG_CONFIG_HOME and an afprint.exe that records its arguments. The error and cancel jobs
    /// run MainForm in the test process (its command line holds no file list), with the
    /// properties file in the base directory as the program reads it.
    /// </summary>
    [Collection("WinForms")]
    public class AFSpoolFileTests : IDisposable
    {
        private const string ExeName = "FenteRa.SeldaNor.AFSpoolFile.exe";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "AFSpoolFileTests_" + Guid.NewGuid().ToString("N"));
        private readonly string spool;
        private readonly string baseProps = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seldanor.properties");
        private readonly string oldProps;
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public AFSpoolFileTests()
        {
            // The tests assume the exe places its spool at <XDG_CONFIG_HOME>/SeldaNor/Spool.
            spool = Path.Combine(folder, "cfg", "SeldaNor", "Spool");
            Directory.CreateDirectory(Path.Combine(folder, "src"));
            // Null means no file was there before, so Dispose deletes the file rather than
            // rewriting it.
            oldProps = File.Exists(baseProps) ? File.ReadAllText(baseProps) : null;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            if (oldProps != null)
            {
                File.WriteAllText(baseProps, oldProps);
            }
            else
            {
                File.Delete(baseProps);
            }
            Directory.Delete(folder, true);
        }

        private string Source(string name, int size)
        {
            string path = Path.Combine(folder, "src", name);
            // Byte values count 0 to 255 and wrap through the byte cast, so a size of 3000 gives
            // varied content that a byte-by-byte comparison can check.
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(o => (byte)o).ToArray());
            return path;
        }

        /// <summary>Runs the exe as the shell starts it and returns the arguments afprint got.</summary>
        private string[] RunSendTo(params string[] paths)
        {
            string install = Path.Combine(folder, "inst");
            Directory.CreateDirectory(install);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent folders from the test's base directory until one holds out/ExeName,
            // the build output.
            while (!File.Exists(Path.Combine(dir, "out", ExeName)))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Copies every dll plus each file whose name starts with the exe name, such as its
            // .config, so the copied exe can run on its own.
            foreach (string file in Directory.GetFiles(Path.Combine(dir, "out")).Where(o => o.EndsWith(".dll") || Path.GetFileName(o).StartsWith(ExeName)))
            {
                File.Copy(file, Path.Combine(install, Path.GetFileName(file)), true);
            }
            // The exe reads the properties file from its own folder. Its path must be the first
            // argument afprint receives, as asserted below.
            File.WriteAllText(Path.Combine(install, "seldanor.properties"), "COCODE=1001\n");
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(install, "afprint.exe") };
            // The compiled program writes one argument per line into afprint.args beside itself.
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(options, "class P { static void Main(string[] a) { "
                + "System.IO.File.WriteAllLines(System.AppDomain.CurrentDomain.BaseDirectory + \"afprint.args\", a); } }");
            Assert.False(result.Errors.HasErrors);

            // The second argument is the paths joined by "|" and framed by pipes, as a send-to
            // gives them; paths a and b give "|a|b|".
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(install, ExeName) + "\" \"|" + string.Join("|", paths) + "|\"")
            {
                UseShellExecute = false
            };
            // MONO_IOMAP=all makes mono tolerate differences in path case and separators.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(folder, "cfg");
            Process process = Process.Start(info);
            Assert.True(process.WaitForExit(60000), "AFSpoolFile did not close");
            string argsFile = Path.Combine(install, "afprint.args");
            // afprint is a separate process that can still be writing after AFSpoolFile exits, so
            // this polls up to 100 times 100 ms for the file and then waits 200 ms more before
            // reading.
            for (int i = 0; i < 100 && !File.Exists(argsFile); i++)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(200);
            string[] args = File.ReadAllLines(argsFile);
            // Tests read args[1] as the guid and args[2] as the file list.
            Assert.Equal(Path.Combine(install, "seldanor.properties"), args[0]);
            return args;
        }

        private string SpoolName(string guid, string name)
        {
            return Path.Combine(spool, "1001_" + guid + "_" + name);
        }

        [Fact]
        public void TwoFilesAreCopiedWithStandardNamesAndAFPrintGetsTheList()
        {
            string a = Source("a.pdf", 3000);
            string b = Source("b.txt", 10);

            string[] args = RunSendTo(a, b);

            // Properties path, guid and the list of bare file names, with full paths stripped.
            Assert.Equal(3, args.Length);
            Assert.Equal("a.pdf|b.txt|", args[2]);
            Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(SpoolName(args[1], "a.pdf")));
            Assert.Equal(File.ReadAllBytes(b), File.ReadAllBytes(SpoolName(args[1], "b.txt")));
            Assert.Equal(2, Directory.GetFiles(spool).Length);
        }

        [Fact]
        public void OversizeFileIsStubbedAndMarkedAndMissingFileIsSkipped()
        {
            // AFSettings.xml: images up to 10485760 bytes.
            string big = Source("big.png", 10485761);
            string a = Source("a.pdf", 10);

            // The missing file is dropped without any error.
            string[] args = RunSendTo(big, Path.Combine(folder, "src", "missing.pdf"), a);

            // Stubbed files come after the copied ones and are marked with "[*]", even though
            // big.png was passed first.
            Assert.Equal("a.pdf|[*]big.png|", args[2]);
            Assert.Equal("File stub for large file", File.ReadAllText(SpoolName(args[1], "big.png")));
            // Two files: a.pdf and the stub that stands for big.png; nothing is written for the
            // missing file.
            Assert.Equal(2, Directory.GetFiles(spool).Length);
        }

        private MainForm ShowInProcess(string properties)
        {
            File.WriteAllText(baseProps, properties);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "cfg"));
            var form = new MainForm();
            form.Show();
            // With done always false, this pumps all 10 rounds, enough for Load to run.
            Pump(() => false, 10);
            return form;
        }

        private static T Field<T>(object target, string name)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null and
            // this throws.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static void Pump(Func<bool> done, int rounds)
        {
            // Ends when done returns true or after rounds × 20 ms plus event time, so 500 rounds
            // allow about 10 seconds.
            for (int i = 0; i < rounds && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Theory]
        [InlineData("COCODE=\n", "SeldaNor settings validation error - cocode")]
        [InlineData("COCODE=1001\n", "No files selected to process")]
        public void BlankCocodeOrNoFilesShowsTheErrorAndStartsNothing(string properties, string message)
        {
            // A blank COCODE fails validation before the file list matters; a valid COCODE then
            // meets the empty list of the test runner's command line.
            MainForm form = ShowInProcess(properties);

            Assert.Equal(message, Field<Label>(form, "label_ErrorMessage").Text);
            Assert.False(Field<BackgroundWorker>(form, "backgroundWorker_CopyProgress").IsBusy);
            Assert.True(form.Visible);
            Assert.False(Field<Button>(form, "button_Cancel").Enabled);
            // The spool folder may not exist at all, because nothing was copied.
            Assert.Empty(Directory.Exists(spool) ? Directory.GetFiles(spool) : new string[0]);
            form.Dispose();
        }

        [Fact]
        public void CancelDuringTheCopyRemovesWhatWasCopied()
        {
            MainForm form = ShowInProcess("COCODE=1001\n");
            var files = new List<string> { Source("a.pdf", 10), Source("b.pdf", 10), Source("c.pdf", 10) };
            var worker = Field<BackgroundWorker>(form, "backgroundWorker_CopyProgress");

            // The worker as MainForm_Load starts it once gatherFiles has found the files.
            worker.RunWorkerAsync(new SpoolFileArgs { SpoolFiles = files, SkippedFiles = new List<string>(), Guid = "g1" });
            // Stops pumping as soon as the first copy appears, so the cancel below comes while the
            // other files are still pending.
            Pump(() => Directory.GetFiles(spool).Length > 0, 500);
            Assert.Single(Directory.GetFiles(spool));
            // Calls the private click handler directly with a null sender.
            form.GetType().GetMethod("button_Cancel_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            // The form disposes itself once the cancel has removed the copied files.
            Pump(() => form.IsDisposed, 500);

            Assert.True(form.IsDisposed);
            Assert.Empty(Directory.GetFiles(spool));
        }
    }
}
