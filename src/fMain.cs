/*
 * Runs the whole program from the main form's Load event and never keeps the form open for use.
 * With no arguments it registers the shell verbs. With one option it shows usage, unregisters or
 * starts removal, and with an option and a path it copies a path, file name or full path to the
 * clipboard. It then closes the form.
 */
using System;
using System.IO;
namespace eShellExt
{
    public partial class fMain : System.Windows.Forms.Form
    {

        private void fMain_Load(object sender, System.EventArgs e)
        {
            string[] args;
            bool showUsage, doUnregister, doRemove;
            doUnregister = false;
            doRemove = false;
            showUsage = true;
            string option;
            string path = "";
            option = "";
            args = System.Environment.GetCommandLineArgs();
            try
            {
                // Any argument at all starts as a usage error; only the recognised options below
                // clear it (/? and /help then show the usage without the error), so two or more
                // words never skip validation.
                showUsage = args.Length > 1;
                // Only one or two arguments after the program name are parsed; any other count
                // keeps showUsage true.
                if (args.Length == 2 | args.Length == 3)
                {
                    // A dash is accepted in place of a slash, so "-pc" is read the same as "/pc".
                    option = args[1].Replace('-', '/');
                    showUsage = option != "/?" & option != "/help" & option != "/u" & option != "/remove" & option != "/fc" & option != "/pfc" & option != "/pc";
                    doUnregister = option == "/u";
                    doRemove = option == "/remove";
                }

                if (showUsage | option == "/?" | option == "/help")
                {
                    if (showUsage)
                        System.Console.WriteLine("Invalid option: " + option);
                    eShellExt.Usage();
                    Close();
                    return;
                }

                // A copy option given without a path passes validation but copies nothing.
                if (args.Length == 3)
                {
                    path = args[2];
                    // A path that is not an existing file, such as a folder passed by the "cpypst"
                    // verb, is copied unchanged. With a file, "/pc C:\a\b.txt" copies "C:\a" and
                    // "/fc" copies "b.txt".
                    if (File.Exists(path))
                    {
                        if (option == "/pc")
                        {
                            path = Path.GetDirectoryName(path);
                        }
                        if (option == "/fc")
                        {
                            path = Path.GetFileName(path);  //nur Dateiname
                        }
                        if (option == "/pfc")
                        {
                        } //full path
                    }			//endif

                    // A clipboard error, e.g. while another program holds it, is shown so the user
                    // knows nothing was copied.
                    try
                    {
                        System.Windows.Forms.Clipboard.Clear();
                        System.Windows.Forms.Clipboard.SetText(path, System.Windows.Forms.TextDataFormat.UnicodeText);
                    }
                    catch (Exception ex)
                    {
                        Microsoft.VisualBasic.Interaction.MsgBox("An exception was thrown : " + ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                    }
                }

                // Running the program with no arguments registers the verbs.
                if (args.Length == 1)
                    eShellExt.DoRegister();
                if (doUnregister)
                    eShellExt.DoUnregister();
                if (doRemove)
                    eShellExt.DoRemove();
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.Interaction.MsgBox("An exception was thrown : " + ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
            // Reached after a successful run and after a caught error, so the form closes in every
            // case except the early usage return, which already closed it.
            Close();
        }
    }
}
