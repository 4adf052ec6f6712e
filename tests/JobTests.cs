/*
 * Tests the built program end to end by running it under mono as a separate process. Each child
 * gets its own temporary registry folder through MONO_REGISTRY_PATH. Checks read either the key
 * folders and values.xml files Mono writes there, or the text the child prints. Copy tests reach
 * the clipboard through ClipboardProbe, and usage tests find the message box with xdotool. xUnit
 * builds a new JobTests per test, so every test gets fresh folders and a fresh registry.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace eShellExt.Tests
{
    // Started as a child by the copy tests: runs eShellExt's own entry point with this process's
    // arguments, then prints the clipboard, which Mono holds only while this process lives.
    public static class ClipboardProbe
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // Wrapping args in an object array passes it as the entry point's single string[]
            // parameter.
            typeof(fMain).Assembly.EntryPoint.Invoke(null, new object[] { args });
            Console.Write(Clipboard.GetText());
        }
    }

    // Each test starts the built program with mono, as Explorer's verbs would, on a registry of its own.
    public class JobTests
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Exe = Path.Combine(Bin, "eShellExt.exe");
        /// <summary>
        /// Each row holds a key under ClassesRoot, the expected default value of that key (the menu
        /// text) and the expected default value of its command subkey, with %L kept literally.
        /// </summary>
        private static readonly string[][] Verbs =
        {
            new[] { "Directory\\shell\\torroren ShellExt.cmd", "Open CMD for this directory", "cmd.exe /k \"cd %L\"" },
            new[] { "Directory\\shell\\torroren ShellExt.cpypst", "Copy path to clipboard", "\"" + Exe + "\" /pc \"%L\"" },
            new[] { "*\\Shell\\torroren ShellExt.pc", "Copy path to clipboard", "\"" + Exe + "\" /pc \"%L\"" },
            new[] { "*\\Shell\\torroren ShellExt.fc", "Copy filename to clipboard", "\"" + Exe + "\" /fc \"%L\"" },
            new[] { "*\\Shell\\torroren ShellExt.pfc", "Copy path\\filename to clipboard", "\"" + Exe + "\" /pfc \"%L\"" },
        };

        /// <summary>
        /// Runs once per test instance, so no two tests share a registry folder.
        /// </summary>
        private readonly string registry = NewFolder();
        private readonly string folder;
        private readonly string file;
        /// <summary>
        /// Not readonly because a test may prepend a folder before starting processes, and Start
        /// copies this value into each child's PATH.
        /// </summary>
        private string searchPath = Environment.GetEnvironmentVariable("PATH");

        public JobTests()
        {
            // The space in "a folder" forces every command line to keep paths quoted; file becomes
            // <temp>/<random>/a folder/a file.txt.
            folder = Path.Combine(NewFolder(), "a folder");
            file = Path.Combine(folder, "a file.txt");
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, "");
        }

        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        private Process Start(string program, params string[] args)
        {
            // Wraps each argument in double quotes and escapes inner quotes, so "a folder/a
            // file.txt" reaches the child as one argument.
            var info = new ProcessStartInfo(program, string.Join(" ", args.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")));
            info.UseShellExecute = false;
            // Redirecting output needs UseShellExecute turned off.
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            info.EnvironmentVariables["PATH"] = searchPath;
            return Process.Start(info);
        }

        // Runs the program to its end and returns what it printed; it must exit normally.
        private string Run(string program, params string[] args)
        {
            using (Process process = Start(program, args))
            {
                // Reads all output before waiting, so a full pipe cannot stall the child;
                // ReadToEnd returns once the child closes its output.
                string output = process.StandardOutput.ReadToEnd();
                // A child still running after 60 seconds fails the test instead of blocking it.
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        private string Copy(string option, string path)
        {
            // The result is the clipboard text that ClipboardProbe prints after the option runs on
            // path.
            return Run("mono", Path.Combine(Bin, "eShellExt.Tests.exe"), option, path);
        }

        // Mono keeps each key as a lower-case folder whose values.xml holds its values.
        private string KeyFolder(string key)
        {
            return Path.Combine(registry, "ClassesRoot", key.Replace('\\', '/').ToLowerInvariant());
        }

        private string DefaultValue(string key)
        {
            // Casting the first value element to string yields its text, or null if there is none.
            return (string)XDocument.Load(Path.Combine(KeyFolder(key), "values.xml")).Root.Element("value");
        }

        // Starts the program, answers the usage box named eShellExt, and returns what it printed.
        private string AnswerUsage(string option)
        {
            using (Process process = Start("mono", Exe, option))
            {
                // search --sync waits for a window titled exactly eShellExt, and timeout caps that
                // wait at 60 seconds; the first listed window id is used.
                string window = Run("timeout", "60", "xdotool", "search", "--sync", "--name", "^eShellExt$").Split('\n')[0];
                // Presses Return every half second until the program exits, at most 60 times, so
                // an early press that is missed gets repeated.
                for (int i = 0; i < 60 && !process.WaitForExit(500); i++)
                    Start("xdotool", "key", "--window", window, "Return").WaitForExit();
                Assert.True(process.HasExited);
                Assert.Equal(0, process.ExitCode);
                return process.StandardOutput.ReadToEnd();
            }
        }

        [Fact]
        public void RegisterWritesTheFiveVerbs()
        {
            // With no arguments the program registers the verbs.
            Run("mono", Exe);
            foreach (string[] verb in Verbs)
            {
                Assert.Equal(verb[1], DefaultValue(verb[0]));
                Assert.Equal(verb[2], DefaultValue(verb[0] + "\\command"));
            }
        }

        // Installed in a folder with a space, a verb's command line, run as a shell splits it,
        // still starts the program with just the option and the path.
        [Fact]
        public void ARegisteredCommandStartsTheProgramFromAFolderWithSpaces()
        {
            // Runs a copy of every built file from a path that contains a space.
            foreach (string built in Directory.GetFiles(Bin))
                File.Copy(built, Path.Combine(folder, Path.GetFileName(built)));
            Run("mono", Path.Combine(folder, "eShellExt.exe"));
            // /pc copies to the clipboard and prints nothing, so any printed error would fail the
            // test.
            Assert.Equal("", Run("sh", "-c", "mono " + DefaultValue(Verbs[2][0] + "\\command").Replace("%L", file)));
        }

        [Fact]
        public void UnregisterDeletesTheFiveVerbsEvenWhenOneIsMissing()
        {
            Run("mono", Exe);
            // Removing one key first shows that /u still removes the other four without printing
            // anything.
            Directory.Delete(KeyFolder(Verbs[1][0]), true);
            Assert.Equal("", Run("mono", Exe, "/u"));
            Assert.All(Verbs, verb => Assert.False(Directory.Exists(KeyFolder(verb[0]))));
        }

        [Fact]
        public void RemoveStartsTheUninstaller()
        {
            // Puts the stubs folder, four levels above Bin, first on PATH, so the uninstaller the
            // program starts is found there.
            searchPath = Path.GetFullPath(Path.Combine(Bin, "../../../../stubs")) + ":" + searchPath;
            Assert.Contains("/uninstall {7DB3FF78-ED59-4D49-8EB0-92758142BF9B}", Run("mono", Exe, "/remove"));
        }

        [Fact]
        public void CopiesTheFolderOfAFile()
        {
            Assert.Equal(folder, Copy("/pc", file));
        }

        [Fact]
        public void CopiesTheNameOfAFile()
        {
            Assert.Equal("a file.txt", Copy("/fc", file));
        }

        [Fact]
        public void CopiesTheFullPathOfAFile()
        {
            Assert.Equal(file, Copy("/pfc", file));
        }

        [Fact]
        public void FoldersAndPathsThatAreNoFileAreCopiedUnchanged()
        {
            // A folder and a missing file come back exactly as given.
            Assert.Equal(folder, Copy("/pc", folder));
            string missing = Path.Combine(folder, "missing.txt");
            Assert.Equal(missing, Copy("/fc", missing));
        }

        [Fact]
        public void ADashIsTakenAsASlash()
        {
            Assert.Equal("a file.txt", Copy("-fc", file));
        }

        [Fact]
        public void UsageShowsTheBoxAndFlagsOnlyAnUnknownOption()
        {
            Assert.Equal("", AnswerUsage("/?"));
            Assert.Contains("Invalid option: /bogus", AnswerUsage("/bogus"));
        }
    }
}
