using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic.ApplicationServices;
namespace eShellExt.My
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// The application framework's My.Application: starts the program with fMain as its main form
    /// and shuts down once that form closes.
    /// </summary>
    [GeneratedCode("MyTemplate", "8.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class MyApplication : WindowsFormsApplicationBase
    {
        [STAThread]
        [DebuggerHidden]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static void Main(string[] Args)
        {
            MyProject.Application.Run(Args);
        }

        [DebuggerStepThrough]
        public MyApplication()
            : base(AuthenticationMode.Windows)
        {
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        [DebuggerStepThrough]
        protected override void OnCreateMainForm()
        {
            MainForm = MyProject.Forms.fMain;
        }
    }
}
