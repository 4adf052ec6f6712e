/*
 * Adds and removes Explorer context-menu verbs under HKEY_CLASSES_ROOT and starts an msiexec
 * uninstall. DoRegister adds one verb that opens a command prompt and several verbs that run this
 * program with a copy option and the selected item. DoUnregister deletes the same verb keys by
 * name. Registry errors are caught and written to the console.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace eShellExt
{
    [StandardModule]
    internal sealed class eShellExt
    {
        /// <summary>
        /// Prefix for every verb key name, used both when the keys are created and when they are
        /// deleted.
        /// </summary>
        private const string strProdName = "torroren ShellExt";

        /// <summary>
        /// The path of this program's assembly, which the registered verbs put in quotes to start
        /// this same program again.
        /// </summary>
        internal static string GetExeFilename()
        {
            return Assembly.GetExecutingAssembly().Location;
        }

        // Creates <parent>\<product>.<verb> with a caption and a "command" subkey holding the command line.
        private static void AddVerb(RegistryKey root, string parentPath, string verb, string caption, string command)
        {
            // E.g. verb "pc" under "*\\Shell" gives "*\\Shell\\torroren ShellExt.pc"; DoUnregister
            // deletes these exact names, so the two must stay in step.
            string verbPath = parentPath + "\\" + strProdName + "." + verb;
            RegistryKey key = root.CreateSubKey(verbPath);
            key.SetValue("", caption);
            key.Close();

            // Reopens the verb key with write access so the "command" child key can be added under
            // it.
            key = root.OpenSubKey(verbPath, true);
            key.CreateSubKey("command").Close();
            key.Close();

            // The default value of "command" is the command line the shell runs, with %L replaced
            // by the full path of the selected item.
            key = root.OpenSubKey(verbPath + "\\command", true);
            key.SetValue("", command);
            key.Close();
        }

        internal static void DoRegister()
        {
            try
            {
                RegistryKey root = Registry.ClassesRoot;

                // %L is quoted inside "cd", and the program path and %L are quoted in the others, so
                // paths with spaces stay one argument.
                AddVerb(root, "Directory\\shell", "cmd", "Open CMD for this directory", "cmd.exe /k \"cd %L\"");
                AddVerb(root, "Directory\\shell", "cpypst", "Copy path to clipboard", "\"" + GetExeFilename() + "\" /pc \"%L\"");

                // Creates the "*\Shell" parent key when it is absent, before file verbs are added
                // under it.
                if (root.OpenSubKey("*\\Shell") == null)
                {
                    root.CreateSubKey("*\\Shell");
                }

                AddVerb(root, "*\\Shell", "pc", "Copy path to clipboard", "\"" + GetExeFilename() + "\" /pc \"%L\"");
                AddVerb(root, "*\\Shell", "fc", "Copy filename to clipboard", "\"" + GetExeFilename() + "\" /fc \"%L\"");
                AddVerb(root, "*\\Shell", "pfc", "Copy path\\filename to clipboard", "\"" + GetExeFilename() + "\" /pfc \"%L\"");
            }
            catch (Exception ex)
            {
                // A failure, such as no write access to HKEY_CLASSES_ROOT, ends registration
                // early; verbs already written stay in place.
                Console.WriteLine(ex.ToString());
            }
        }

        internal static void DoUnregister()
        {
            try
            {
                RegistryKey root = Registry.ClassesRoot;
                // An entry that is already absent is skipped, so the others are still deleted.
                root.DeleteSubKeyTree("Directory\\shell\\" + strProdName + ".cmd", false);
                root.DeleteSubKeyTree("Directory\\shell\\" + strProdName + ".cpypst", false);
                root.DeleteSubKeyTree("*\\Shell\\" + strProdName + ".fc", false);
                root.DeleteSubKeyTree("*\\Shell\\" + strProdName + ".pc", false);
                root.DeleteSubKeyTree("*\\Shell\\" + strProdName + ".pfc", false);
                root.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        internal static void DoRemove()
        {
            try
            {
                // Runs the uninstaller on a separate thread so the caller can go on to close the
                // form; this catch covers only creating and starting that thread.
                Thread removeThread = new Thread(new ThreadStart(tDoRemove));
                removeThread.Start();
            }
            catch (Exception)
            {
            }
        }

        private static void tDoRemove()
        {
            Process uninstaller = new Process();
            uninstaller.StartInfo.FileName = "msiexec.exe";
            // msiexec is asked to uninstall the package named by the fixed braced identifier; the
            // process is started without waiting for it to finish.
            uninstaller.StartInfo.Arguments = "/uninstall {7DB3FF78-ED59-4D49-8EB0-92758142BF9B}";
            uninstaller.Start();
        }

        internal static void Usage()
        {
            // The message lists /u, /? and /help only, although the form also accepts /remove,
            // /pc, /fc and /pfc.
            Interaction.MsgBox("Syntax: eShellCmd [Options]\nOptions:\n /u Uninstall the shell extension\n /? or /help Display this usage message", MsgBoxStyle.OkOnly, null);
        }
    }
}
