using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Configuration;
using System.Diagnostics;

namespace eShellExt.My
{
		
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced)]
    internal sealed class MySettings : ApplicationSettingsBase
    {
        private static bool addedHandler;
        
		private static MySettings defaultInstance = (MySettings)(SettingsBase.Synchronized(new MySettings()));
        
		private static object addedHandlerLockObject = new object();

        [DebuggerNonUserCode()]
        public MySettings()
            : base()
        {
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Advanced)]
        private static void AutoSaveSettings(object sender, EventArgs e)
        {
            if (MyProject.Application.SaveMySettingsOnExit)
            {
                MySettingsProperty.Settings.Save();
            }
        }

        public static MySettings Default
        {
            get
            {
                if (!addedHandler)
                {
                    object obj = addedHandlerLockObject;
                    ObjectFlowControl.CheckForSyncLockOnValueType(obj);
                    System.Threading.Monitor.Enter(obj);
                    try
                    {
                        if (!addedHandler)
                        {
                            MyProject.Application.Shutdown += new Microsoft.VisualBasic.ApplicationServices.ShutdownEventHandler(MySettings.AutoSaveSettings);
                            addedHandler = true;
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(obj);
                    }
                }
                return defaultInstance;
            }
        }
    }
}

namespace eShellExt.My
{
	[global::Microsoft.VisualBasic.CompilerServices.StandardModule]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::Microsoft.VisualBasic.HideModuleName]
	internal sealed class MySettingsProperty
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.ComponentModel.Design.HelpKeyword("My.Settings")]
		internal static global::eShellExt.My.MySettings Settings
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::eShellExt.My.MySettings.Default;
			}
		}
	}
}
