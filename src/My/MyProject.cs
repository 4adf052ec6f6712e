/*
 * Supplies the Visual Basic style My.Computer, My.Application, My.User, My.Forms and
 * My.WebServices accessors as static properties. Each property reads from a
 * ThreadSafeObjectProvider, which creates the object the first time it is read on a thread and
 * then returns that same object on that thread. My.Forms adds default form instances: the fMain
 * property builds a form on demand, rebuilds it once it has been disposed, refuses to build a form
 * recursively and disposes it when set to null. My.WebServices applies the same create-on-demand
 * pattern to web service proxies but only clears references.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace eShellExt.My { 
	
    [StandardModule, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), HideModuleName]
    internal sealed class MyProject
    {
        /// <summary>
        /// Each thread gets its own MyComputer, created on the first read of this property on that
        /// thread.
        /// </summary>
        [HelpKeyword("My.Computer")]
        internal static MyComputer Computer
        {
            [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), DebuggerStepThrough]
            get
            {
                return MyProject.m_ComputerObjectProvider.GetInstance;
            }
        }
        [HelpKeyword("My.Application")]
        internal static MyApplication Application
        {
            [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), DebuggerStepThrough]
            get
            {
                return MyProject.m_AppObjectProvider.GetInstance;
            }
        }
        [HelpKeyword("My.User")]
        internal static Microsoft.VisualBasic.ApplicationServices.User User
        {
            [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), DebuggerStepThrough]
            get
            {
                return MyProject.m_UserObjectProvider.GetInstance;
            }
        }
        /// <summary>
        /// The attribute names the Form base type and the create and dispose methods that form
        /// properties such as fMain use.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), MyGroupCollection("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms")]
        internal sealed class MyForms
        {
            /// <summary>
            /// Holds null until fMain is first read, and again after fMain is set to null.
            /// </summary>
            public fMain m_fMain;
            public fMain fMain
            {
                [DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
                get
                {
                    // A form that is missing or already disposed is replaced, so reading fMain
                    // after the form was closed returns a new one.
                    this.m_fMain = MyProject.MyForms.Create__Instance__(this.m_fMain);
                    return this.m_fMain;
                }
                [DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
                set
                {
                    // Setting the current instance does nothing, setting another non-null form
                    // throws, and setting null disposes the stored form and clears the field; null
                    // while the field is already null matches and is ignored.
                    if (value != this.m_fMain)
                    {
                        if (value != null)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__<fMain>(ref this.m_fMain);
                    }
                }
            }
            /// <summary>
            /// Returns Instance while it is alive, otherwise constructs a new T while T is recorded
            /// in the per-thread table. If T's constructor reads its own form property again, T is
            /// already in the table and an InvalidOperationException is thrown instead of recursing
            /// without end.
            /// </summary>
            [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            private static T Create__Instance__<T>(T Instance)
				where T : System.Windows.Forms.Form, new()
            {
				bool SetProjectError(System.Exception exception)
				{
					// Runs inside the exception filter, before the stack unwinds, to record the
					// exception with ProjectData; it returns true so the filter goes on to test
					// InnerException.
					ProjectData.SetProjectError(exception);
					return true;
				}
				if (Instance == null || Instance.IsDisposed == true)
                {
                    if (MyProject.MyForms.m_FormBeingCreated != null)
                    {
                        if (MyProject.MyForms.m_FormBeingCreated.ContainsKey(typeof(T)))
                        	throw new InvalidOperationException(Utils.GetResourceString("WinForms_RecursiveFormCreate"));
                    }
                    else
                    {
                        MyProject.MyForms.m_FormBeingCreated = new Hashtable();
                    }
                    // T is recorded before construction so that nested requests for the same type
                    // during construction can see it.
                    MyProject.MyForms.m_FormBeingCreated.Add(typeof(T), null);
					try 
					{
                  		// new T() on a type parameter goes through Activator, so an exception in
                  		// the form constructor may arrive wrapped in a TargetInvocationException.
                  		return new T();
                  	} 
                  	catch (System.Reflection.TargetInvocationException exception) when (SetProjectError(exception) && exception.InnerException != null)
                  	{
                  		// Surfaces the constructor's own exception as the inner exception and puts
                  		// its message in the resource text.
                  		throw new InvalidOperationException(Utils.GetResourceString("WinForms_SeeInnerException", exception.InnerException.Message), exception.InnerException);
                  	}
					finally
                  	{
                  		// Removal in finally lets a later call build T again, both after a normal
                  		// return and after a constructor that threw.
                  		MyProject.MyForms.m_FormBeingCreated.Remove(typeof(T));
                  	}
                }
                return Instance;
            }
            
			/// <summary>
			/// Thread-static fields are initialised only on the first thread, so each thread
			/// creates its own table lazily when it needs it.
			/// </summary>
			[ThreadStatic]
			private static Hashtable m_FormBeingCreated;
            [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            private void Dispose__Instance__<T>(ref T instance) where T : System.Windows.Forms.Form
            {
                // Disposes the form, then clears the caller's field through ref; the fMain setter
                // calls this only when the field holds a form.
                instance.Dispose();
                instance = default(T);
            }
            [DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never), System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            public MyForms()
                : base()
            {
            }
            /// <summary>
            /// Equals, GetHashCode and ToString only forward to object and are hidden from the
            /// editor.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            public override bool Equals(object o)
            {
                return base.Equals(o);
            }
            [EditorBrowsable(EditorBrowsableState.Never), System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            [EditorBrowsable(EditorBrowsableState.Never), System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            internal new Type GetType()
            {
                return typeof(MyProject.MyForms);
            }
            [EditorBrowsable(EditorBrowsableState.Never), System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            public override string ToString()
            {
                return base.ToString();
            }
        }
        /// <summary>
        /// The same grouping pattern for SOAP client proxies, with no default instance name and no
        /// proxy properties declared.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), MyGroupCollection("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        internal sealed class MyWebServices
        {
            [DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never), System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            public override bool Equals(object o)
            {
                return base.Equals(o);
            }
            [EditorBrowsable(EditorBrowsableState.Never), System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), DebuggerHidden]
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
            internal new Type GetType()
            {
                return typeof(MyProject.MyWebServices);
            }
            [EditorBrowsable(EditorBrowsableState.Never), System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), DebuggerHidden]
            public override string ToString()
            {
                return base.ToString();
            }
            [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            private static T Create__Instance__<T>(T instance)
                where T : new()
            {
                // Unlike the form version there is no disposed check; only a null reference causes
                // a new instance.
                if (instance == null)
                {
                    return new T();
                }
                return instance;
            }
            [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            private void Dispose__Instance__<T>(ref T instance)
            {
                // Only clears the caller's reference; nothing is disposed.
                instance = default(T);
            }
            [EditorBrowsable(EditorBrowsableState.Never), DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            public MyWebServices()
                : base()
            {
            }
        }
        /// <summary>
        /// The provider instance carries no state. Its static field belongs to each closed type T,
        /// so every provider for the same T shares one value per thread.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), System.Runtime.InteropServices.ComVisible(false), System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
        internal sealed class ThreadSafeObjectProvider<T>
			where T : new()
        {
            internal T GetInstance
            {
                [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), DebuggerStepThrough]
                get
                {
                    // The first read on a thread finds the thread-static field at its default
                    // value and creates the object; later reads on that thread reuse it.
                    if (MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue == null)
                    {
                        MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue = new T();
                    }
                    return MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue;
                }
            }
            
			[ThreadStatic]
			private static T m_ThreadStaticValue;
            
			[DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never), System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
            public ThreadSafeObjectProvider()
                : base()
            {
            }
        }
        
		/// <summary>
		/// The providers are created once for the whole module, while the objects they return are
		/// created per thread.
		/// </summary>
		private static readonly MyProject.ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new MyProject.ThreadSafeObjectProvider<MyComputer>();
        
		private static readonly MyProject.ThreadSafeObjectProvider<MyApplication> m_AppObjectProvider = new MyProject.ThreadSafeObjectProvider<MyApplication>();
        
		private static readonly MyProject.ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider = new MyProject.ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.User>();
        [HelpKeyword("My.Forms")]
        internal static MyProject.MyForms Forms
        {
            [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), DebuggerStepThrough]
            get
            {
                return MyProject.m_MyFormsObjectProvider.GetInstance;
            }
        }
        
		private static MyProject.ThreadSafeObjectProvider<MyProject.MyForms> m_MyFormsObjectProvider = new MyProject.ThreadSafeObjectProvider<MyProject.MyForms>();
        
		private static readonly MyProject.ThreadSafeObjectProvider<MyProject.MyWebServices> m_MyWebServicesObjectProvider = new MyProject.ThreadSafeObjectProvider<MyProject.MyWebServices>();
        [HelpKeyword("My.WebServices")]
        internal static MyProject.MyWebServices WebServices
        {
            [DebuggerHidden, System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), DebuggerStepThrough]
            get
            {
                // Returns the calling thread's MyWebServices, created on the first read on that
                // thread.
                return MyProject.m_MyWebServicesObjectProvider.GetInstance;
            }
        }

    }

}
