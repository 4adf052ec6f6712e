using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic.Devices;
namespace eShellExt.My
{
    using System.CodeDom.Compiler;

    [GeneratedCode("MyTemplate", "8.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal class MyComputer : Computer
    {
        [DebuggerHidden]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MyComputer()
            : base()
        {
        }
    }
}
