/*
 * Hosts a web page in a WinForms user control through WebView2 and lets page script and host code
 * call each other. It also holds interop helpers and fixed-size native type declarations.
 * CLordaLiaControlCLR builds its browser lazily: handle creation starts environment creation, the
 * result is marshalled back to the UI thread, and once the core is ready a
 * _PITThreeDfinditNativeAPI host object is registered and the page loads with any stored portal
 * filter. Host code runs script through ThreeDfinditAPIExecuteString and reads the outcome later
 * through GetThreeDfinditAPILastExecuteStringResult, while ModuleUninitializer runs registered
 * handlers in reverse order when the domain unloads or the process exits.
 */
#pragma warning disable CS0108
#pragma warning disable CS0114
#pragma warning disable CS0162
#pragma warning disable CS1572
#pragma warning disable CS1573
#pragma warning disable CS1591
#pragma warning disable CS1998

namespace std
{
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeValueSwap
    {
        public static unsafe void SwapValues(NativeValueSwap* left, NativeValueSwap* right)
        {
        }
    }
}

namespace msclr.interop
{
    internal class context_node_base
    {
        /// <summary>
        /// One static flag shared by every type derived from this base, set to true when the type
        /// is loaded.
        /// </summary>
        public static System.Boolean _Needs_Context = true;
    }

    /// <summary>
    /// Owns one unmanaged SByte buffer in _ptr and hands it to NativeModule.FreeMemory on disposal.
    /// </summary>
    internal class NativeBuffer : context_node_base, System.IDisposable
    {
        private unsafe System.SByte* _ptr;

        private unsafe void Release()
        {
            NativeModule.FreeMemory(_ptr);
        }

        /// <summary>
        /// Both branches end in NativeModule.FreeMemory(_ptr): the disposing path calls it directly
        /// and the other path goes through Release, so the same buffer is freed whichever flag is
        /// passed.
        /// </summary>
        protected virtual unsafe void Dispose(System.Boolean disposing)
        {
            if (disposing)
            {
                NativeModule.FreeMemory(_ptr);
            }
            else
            {
                Release();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to finalize this object once the managed release has run.
            System.GC.SuppressFinalize(this);
        }
    }

    internal partial class NativeStringHolder : context_node_base, System.IDisposable
    {
        private System.IntPtr _ip;

        /// <summary>
        /// Copies the managed string into unmanaged UTF-16 memory from StringToHGlobalUni and
        /// writes that address into the caller's char pointer slot. The caller's pointer therefore
        /// stays valid only until this holder is disposed and FreeString runs. The allocation is
        /// kept in _ip for that release.
        /// </summary>
        public unsafe NativeStringHolder(System.Char** _to_object, System.String _from_object)
        {
            _ip = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (System.Char*)_ip.ToPointer();
        }

        /// <summary>
        /// Frees the string whatever disposing says, so the caller's char pointer must not be used
        /// after either path.
        /// </summary>
        protected virtual void Dispose(System.Boolean disposing)
        {
            FreeString();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Collects objects created while marshalling in _clean_up_list and disposes them together,
    /// which ties the lifetime of every converted value to this context.
    /// </summary>
    internal class marshal_context : System.IDisposable
    {
        internal readonly System.Collections.Generic.LinkedList<System.Object> _clean_up_list = new System.Collections.Generic.LinkedList<System.Object>();

        private void ReleaseAll()
        {
            // LinkedList enumeration runs from head to tail, so nodes are disposed in the order
            // they were added. Entries that are not IDisposable are passed over.
            foreach (System.Object node in _clean_up_list)
            {
                System.IDisposable disposable = node as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        protected virtual void Dispose(System.Boolean disposing)
        {
            // Only explicit disposal walks the list. With disposing false nothing is touched, as
            // the dispose pattern requires for other managed objects.
            if (disposing)
            {
                ReleaseAll();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}

namespace talveVel
{
    public partial class CLordaLiaControlCLR : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Base page address. RefreshPage appends "&amp;portal=..." to it, so a non-empty portal
        /// only forms a valid query when this address already contains one.
        /// </summary>
        private System.String m_str3DFinditURI;
        /// <summary>
        /// Portal filter set by FilterToPortal. An empty string means no portal parameter is added.
        /// </summary>
        private System.String m_str3DFinditPortalURIParam;
        /// <summary>
        /// Written by OnJsExecuted and holding the result of whichever script finished last. It is
        /// empty until the first script completes.
        /// </summary>
        private System.String m_strLastJsExecResult;
        /// <summary>
        /// Native wrapper released by DeleteNativeWrapper. Null means there is nothing to free.
        /// </summary>
        private unsafe _PITNativFunc* m_pNATIVEFUNCWRAPPER;
        private Microsoft.Web.WebView2.WinForms.WebView2 m_webView;

        /// <summary>
        /// User data folder passed to CoreWebView2Environment.CreateAsync. It is static, so every
        /// instance uses the value SetPitDataPath leaves in it.
        /// </summary>
        private static System.String m_strPitDataPath = "";
        private static readonly System.Collections.Generic.Dictionary<System.String, System.String> m_dictTradeToPortal = new System.Collections.Generic.Dictionary<System.String, System.String>();

        /// <summary>
        /// Only creates and docks the WebView2 control. The browser core is created later, after
        /// the window handle exists, through OnHandleCreated. SetPitDataPath runs first so the data
        /// folder is set before CreateAsync reads it.
        /// </summary>
        public unsafe CLordaLiaControlCLR(System.String _str3DFinditURI)
        {
            m_str3DFinditURI = _str3DFinditURI;
            m_str3DFinditPortalURIParam = "";
            m_strLastJsExecResult = "";
            m_pNATIVEFUNCWRAPPER = null;
            Dock = System.Windows.Forms.DockStyle.Fill;
            AutoScroll = false;
            m_webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            m_webView.Dock = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(m_webView);
            SetPitDataPath();
            HandleCreated += new System.EventHandler(OnHandleCreated);
        }

        public void ThreeDfinditAPIExecuteString(System.String _strJSScript)
        {
            // Returns as soon as the script is queued, and the result arrives later in
            // OnJsExecuted. A read of GetThreeDfinditAPILastExecuteStringResult right after this
            // call returns the previous script's result, or an empty string before any script has
            // finished.
            m_webView.ExecuteScriptAsync(_strJSScript).ContinueWith(new System.Action<System.Threading.Tasks.Task<System.String>>(OnJsExecuted));
        }

        public System.String GetThreeDfinditAPILastExecuteStringResult()
        {
            return m_strLastJsExecResult;
        }

        public void RefreshPage()
        {
            // Does nothing until CoreWebView2 exists. OnWebView2InitCompleted calls it again once
            // the core is ready, so a portal set earlier still takes effect.
            if (m_webView.CoreWebView2 != null)
            {
                System.String strURI = m_str3DFinditURI;
                if (m_str3DFinditPortalURIParam != "")
                {
                    // With base x?webview=1 and portal abc, the page loads x?webview=1&portal=abc.
                    // With an empty portal the base address is used unchanged. Assigning Source
                    // starts the navigation.
                    strURI = strURI + "&" + "portal" + "=" + m_str3DFinditPortalURIParam;
                }
                m_webView.Source = new System.Uri(strURI);
            }
        }

        public void FilterToPortal(System.String _strPortal)
        {
            // The filter is stored before refreshing, so the value survives when the browser is
            // not ready yet and is applied at initialisation.
            m_str3DFinditPortalURIParam = _strPortal;
            RefreshPage();
        }

        private void OnJsExecuted(System.Threading.Tasks.Task<System.String> _tStrResult)
        {
            // Stores the result string of the finished script, which WebView2 returns
            // JSON-encoded. This continuation may run on a thread-pool thread rather than the UI
            // thread.
            m_strLastJsExecResult = _tStrResult.Result;
        }

        private void OnHandleCreated(System.Object sender, System.EventArgs e)
        {
            // The browser is initialised once: a recreated handle (docking, undocking) keeps it.
            HandleCreated -= new System.EventHandler(OnHandleCreated);
            // Passing null for the browser folder lets WebView2 use the installed runtime, and
            // m_strPitDataPath serves as the user data folder. The continuation may run off the UI
            // thread, which is why OnEnvironmentCreated does not touch the control directly.
            Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, m_strPitDataPath, null)
                .ContinueWith(new System.Action<System.Threading.Tasks.Task<Microsoft.Web.WebView2.Core.CoreWebView2Environment>>(OnEnvironmentCreated));
        }

        private void OnEnvironmentCreated(System.Threading.Tasks.Task<Microsoft.Web.WebView2.Core.CoreWebView2Environment> envTask)
        {
            // On success, BeginInvoke queues InitWebViewWithEnv on the control's own thread,
            // because the WebView2 control must be initialised on the thread that created it. On
            // failure, a message box shows system string 200 followed by the full exception text,
            // and the browser is never initialised.
            if (!envTask.IsFaulted)
            {
                Microsoft.Web.WebView2.Core.CoreWebView2Environment environment = envTask.Result;
                BeginInvoke(new System.Action<System.Object>(InitWebViewWithEnv), new System.Object[] { environment });
            }
            else
            {
                System.Exception exception = envTask.Exception;
                System.Windows.Forms.MessageBox.Show(NativeModule._GetSysString(200) + "\n" + exception.ToString());
            }
        }

        private void InitWebViewWithEnv(System.Object obj)
        {
            Microsoft.Web.WebView2.Core.CoreWebView2Environment environment = (Microsoft.Web.WebView2.Core.CoreWebView2Environment)obj;
            // The completion handler is attached before EnsureCoreWebView2Async starts, so the
            // event cannot fire unobserved. The returned task is not awaited, and success or
            // failure is reported only through that event.
            m_webView.CoreWebView2InitializationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs>(OnWebView2InitCompleted);
            m_webView.EnsureCoreWebView2Async(environment, null);
        }

        private void OnWebView2InitCompleted(System.Object sender, Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs e)
        {
            // The event is also raised when initialisation fails, so both checks are needed. The
            // host object is registered before RefreshPage navigates, so the loaded page can
            // already reach it through the WebView2 host-object bridge.
            if (e.IsSuccess && m_webView.CoreWebView2 != null)
            {
                System.String strName = "ThreeDfinditNativeAPI";
                m_webView.CoreWebView2.AddHostObjectToScript(strName, new _PITThreeDfinditNativeAPI(m_webView, new System.Action<System.String, System.Collections.Generic.Dictionary<System.String, System.Object>>(DownloadReadyObject)));
                RefreshPage();
            }
        }

        private unsafe void DeleteNativeWrapper()
        {
            // Destroys the wrapper's state, then releases its storage with a size of 64, which
            // equals the declared Size of _PITNativFunc. A null pointer means nothing is released.
            _PITNativFunc* wrapper = m_pNATIVEFUNCWRAPPER;
            if (wrapper != null)
            {
                NativeModule.DestroyResourceState((std.NativeResourceState*)wrapper);
                NativeModule.DeleteObject(wrapper, 64ul);
            }
        }

        protected override void Dispose(System.Boolean disposing)
        {
            // The try/finally makes sure the base control, and with it the child WebView2, is
            // disposed even if freeing the native wrapper throws. With disposing false only the
            // base runs, and the native wrapper is left alone.
            if (disposing)
            {
                try
                {
                    DeleteNativeWrapper();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

}

namespace talveVel.NETTestWindow.NETTestWindow
{
    public class MyForm : System.Windows.Forms.Form
    {
        private CLordaLiaControlCLR webView;

        /// <summary>
        /// Builds an 800 by 600 window holding one CLordaLiaControlCLR. The control fills the form
        /// because it sets its own Dock to Fill, and browser creation starts only once the form's
        /// handles are created.
        /// </summary>
        public MyForm()
        {
            Text = "WebView2 in C++/CLI";
            Width = 800;
            Height = 600;
            webView = new CLordaLiaControlCLR("https://www.3dfindit.com/?webview=WEBVIEW2");
            Controls.Add(webView);
        }
    }

}

namespace std
{
    /// <summary>
    /// Size = 64 makes the struct occupy 64 bytes whatever its single declared field holds.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct NativeMemoryBlock64
    {
        private System.Int64 data;

        public static unsafe void DestroyBlock(NativeMemoryBlock64* block)
        {
            // Casts the block to the same resource state that DeleteNativeWrapper tears down. Only
            // that state is destroyed here; the block's storage is not freed.
            NativeModule.DestroyResourceState((NativeResourceState*)block);
        }
    }
}

namespace CrtImplementationDetails
{
    [System.Serializable]
    internal class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Message prefix for a second failure raised while a module load failure was being
        /// handled.
        /// </summary>
        public const System.String Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(System.String message, System.Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(System.String message) : base(message)
        {
        }
    }

    /// <summary>
    /// Carries two failures: InnerException holds the primary one and NestedException holds the one
    /// raised while handling it.
    /// </summary>
    [System.Serializable]
    internal class ModuleLoadExceptionHandlerException : CrtImplementationDetails.ModuleLoadException
    {
        private const System.String formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        private System.Exception nestedException;

        protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            // Reads back the value that GetObjectData stores under the same key. If the two keys
            // differ, GetValue finds no entry and deserialization fails.
            NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(System.String message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public System.Exception NestedException
        {
            get { return nestedException; }
            set { nestedException = value; }
        }

        public override System.String ToString()
        {
            // A missing inner or nested exception becomes an empty section instead of an error.
            // For example, with only a nested exception, the text shows the type and message, an
            // empty primary block, and then the nested exception's text between its start and end
            // markers.
            System.String inner = InnerException != null ? InnerException.ToString() : System.String.Empty;
            System.String nested = NestedException != null ? NestedException.ToString() : System.String.Empty;
            return System.String.Format(formatString, GetType(), Message ?? System.String.Empty, inner, nested);
        }

        [System.Security.SecurityCritical]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(System.Exception));
        }
    }

    /// <summary>
    /// Singleton stack of cleanup handlers, created by the static constructor and reached through
    /// _ModuleUninitializer.
    /// </summary>
    internal class ModuleUninitializer : System.Collections.Stack
    {
        private static System.Object syncLock;
        internal static ModuleUninitializer _ModuleUninitializer;

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock object is created before the singleton, so it already exists when any
            // AddHandler call uses it.
            syncLock = new System.Object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // One delegate is subscribed to both DomainUnload and ProcessExit, so the handlers run
            // on whichever of the two the runtime raises.
            System.EventHandler handler = new System.EventHandler(SingletonDomainUnload);
            System.AppDomain.CurrentDomain.DomainUnload += handler;
            System.AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [System.Security.SecuritySafeCritical]
        internal void AddHandler(System.EventHandler handler)
        {
            System.Boolean lockTaken = false;
            // Marks the try as a constrained region. Enter sets lockTaken inside it, so the
            // finally exits only a lock that was actually taken. PrepareDelegate compiles the
            // handler ahead of time so it can run during unload without JIT work.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Threading.Monitor.Enter(syncLock, ref lockTaken);
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                // Handlers are pushed, and Stack enumeration starts at the top, so the last one
                // registered runs first: handlers added A then B run B then A.
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(syncLock);
                }
            }
        }

        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        [System.Security.SecurityCritical]
        private void SingletonDomainUnload(System.Object source, System.EventArgs arguments)
        {
            System.Boolean lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Threading.Monitor.Enter(syncLock, ref lockTaken);
                // Runs every handler under the same lock AddHandler takes, so none can be added
                // while the stack is walked. An exception from one handler ends the loop and skips
                // the handlers below it.
                foreach (System.EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(syncLock);
                }
            }
        }
    }
}

namespace talveVel
{
    internal partial class CLordaLiaPaletteSetCLR : Autodesk.AutoCAD.Windows.PaletteSet
    {
        private CLordaLiaControlCLR m_ctrl3dFindItWebControl;
        private System.Boolean m_fLastVisible;

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Show, Hide and IsVisible all go through the palette set's Visible property, so IsVisible
        /// also reflects visibility changes made by the set itself.
        /// </summary>
        public void Show()
        {
            Visible = true;
        }

        public void Hide()
        {
            Visible = false;
        }

        public System.Boolean IsVisible()
        {
            return Visible;
        }

        internal talveVel.CLordaLiaControlCLR Get3dFindItControl()
        {
            return m_ctrl3dFindItWebControl;
        }

        private void PaletteSetStateEventHandler(System.Object sender, Autodesk.AutoCAD.Windows.PaletteSetStateEventArgs e)
        {
        }

        private void PaletteSetSizeEventHandler(System.Object sender, Autodesk.AutoCAD.Windows.PaletteSetSizeEventArgs e)
        {
        }

        protected override void Dispose(System.Boolean disposing)
        {
            // Same pattern as the web control: ReleaseResources runs first, and the finally makes
            // sure base disposal runs even if it throws.
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    public class CLordaLiaResourceMgr
    {
        private static System.Resources.ResourceManager resourceManager;

        public static System.String GetString(System.String key)
        {
            // The manager is created on the first call and reused after that. It reads the
            // talveVel.Ressource resources of the executing assembly.
            if (resourceManager == null)
            {
                resourceManager = new System.Resources.ResourceManager("talveVel.Ressource", System.Reflection.Assembly.GetExecutingAssembly());
            }
            // Every call forces the de-DE culture and also makes it the current thread's UI
            // culture, which changes later culture-dependent lookups on this thread. GetString
            // then returns the German value, falls back to neutral resources when a key has no
            // German entry, and returns null when the key exists nowhere.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("de-DE");
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            resourceManager.GetResourceSet(culture, false, false);
            return resourceManager.GetString(key, culture);
        }
    }

    /// <summary>
    /// Object exposed to page script. WebView2 needs ComVisible(true) to expose a .NET object
    /// through AddHostObjectToScript, and the public methods of this class become callable from the
    /// page.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class _PITThreeDfinditNativeAPI
    {
        private Microsoft.Web.WebView2.WinForms.WebView2 m_webView;
        private System.Action<System.String, System.Collections.Generic.Dictionary<System.String, System.Object>> m_fncDownloadReadyObject;

        public static System.String GETAPIClassName()
        {
            // Returns the same name that OnWebView2InitCompleted registers the object under. That
            // method uses its own literal, so changing one does not change the other.
            return "ThreeDfinditNativeAPI";
        }

        public _PITThreeDfinditNativeAPI(Microsoft.Web.WebView2.WinForms.WebView2 _myWebView, System.Action<System.String, System.Collections.Generic.Dictionary<System.String, System.Object>> _fncDownloadReadyObject)
        {
            m_webView = _myWebView;
            m_fncDownloadReadyObject = _fncDownloadReadyObject;
        }

        public void ready()
        {
            // The fixed properties are set inside an immediately invoked function. The two
            // setProperty statements appended after it run at top level once that function
            // returns.
            System.String script = "(() => {    window.ThreeDfinditAPI.setProperty('cadsystem', 'pelvera');    window.ThreeDfinditAPI.setProperty('productname', 'pelveRa');    window.ThreeDfinditAPI.setProperty('sendToCadButtonShowText', true);     window.ThreeDfinditAPI.setProperty('sendToCadButtonShowIcon', true);     window.ThreeDfinditAPI.setProperty('showDownloadButton', false); })();";
            // Both inserted values go through EscapeJsString because they sit inside single-quoted
            // JavaScript literals.
            script = script + "    window.ThreeDfinditAPI.setProperty(" + "'sendToCadButtonText','" + EscapeJsString(NativeModule._GetSysString(200)) + "');";
            script = script + "    window.ThreeDfinditAPI.setProperty(" + "'cadversion','" + EscapeJsString(getPelveRaVersionNumber()) + "');";
            m_webView.ZoomFactor = 0.8;
            // The page zoom is set to 80 percent, and the script is sent without waiting for its
            // result.
            m_webView.CoreWebView2.ExecuteScriptAsync(script);
        }

        public System.String getPelveRaVersionNumber()
        {
            System.String strDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            System.String[] parts = strDirectory.Split(new System.Char[] { System.IO.Path.DirectorySeparatorChar }, System.StringSplitOptions.RemoveEmptyEntries);
            // Takes the fourth directory name from the end of the assembly's folder. For
            // C:\a\b\v1\c\d\e the parts are C:, a, b, v1, c, d, e, so the length is 7 and index 3
            // gives v1. With fewer than four parts the index is negative and
            // IndexOutOfRangeException is thrown.
            return parts[parts.Length - 4];
        }

        private static System.String EscapeJsString(System.String value)
        {
            if (value == null)
            {
                return value;
            }
            // Backslashes are doubled first, because doing it later would also double the
            // backslashes the other replacements add. For example, a'b becomes a\'b. A null value
            // is returned as is, and the concatenation in ready turns it into an empty literal.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }

}

namespace std
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeMemoryBlock16
    {
        private System.Int64 data;

        public static unsafe void ReleaseStreamPair(NativeMemoryBlock16* pair)
        {
            // The same address is passed as both the stream buffer and the view, so both arguments
            // point at the start of this 16-byte block.
            NativeModule.ReleaseStreamBuffer((NativeStreamBuffer*)pair, (NativeStreamView*)pair);
        }
    }
}

/// <summary>
/// In the fixed-size declarations that follow, each StructLayout Size sets the full byte count, so
/// pointer steps and allocations use that size whatever the one declared field is.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct EHExceptionRecord
{
    private System.Int64 data;
}

/// <summary>
/// HICON__, HINSTANCE__, HMENU__ and HWND__ are each declared as 4 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct HICON__
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct HINSTANCE__
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct HMENU__
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct HWND__
{
    private System.Int32 data;
}

/// <summary>
/// ICLRRuntimeHost and ICorRuntimeHost are 8 bytes each.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct ICLRRuntimeHost
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct ICorRuntimeHost
{
    private System.Int64 data;
}

/// <summary>
/// At 104 bytes, this is the largest of these declarations.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 104)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct PIT_CCommonPreferences
{
    private System.Int64 data;
}

namespace ATL
{
    /// <summary>
    /// CAtlBaseModule is 96 bytes and CAtlComModule below is 72, while the two ATL handle types
    /// that follow are 8 each.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 96)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CAtlBaseModule
    {
        private System.Int64 data;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CAtlComModule
    {
        private System.Int64 data;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct AtlModuleHandle
    {
        private System.Int64 data;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct AtlModuleToken
    {
        private System.Int64 data;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct _ATL_OBJMAP_ENTRY110
    {
        private System.Int64 data;
    }
}

namespace msclr.interop.details
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct MarshalHandle
    {
        private System.Int64 data;
    }
}

/// <summary>
/// Among the types declared outside any namespace, IDispatch is the only public one. It is 8 bytes,
/// like IUnknown below.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
public struct IDispatch
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IUnknown
{
    private System.Int64 data;
}

/// <summary>
/// __s_GUID and _GUID are both 16 bytes, although each declares only one 4-byte field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct __s_GUID
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _GUID
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct _IMAGE_DOS_HEADER
{
    private System.Int16 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _RTL_CRITICAL_SECTION
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__CatchableType
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__RTTIBaseClassDescriptor
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__ThrowInfo
{
    private System.Int32 data;
}

namespace talveVel
{
    /// <summary>
    /// The control, palette and bridge declarations are 8 bytes each, and _CLordaLiaControlImpl is
    /// 16.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CLordaLiaControl
    {
        private System.Int64 data;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CLordaLiaPalette
    {
        private System.Int64 data;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CLordaLiaPaletteSetBridge
    {
        private System.Int64 data;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct _CLordaLiaControlImpl
    {
        private System.Int64 data;
    }

    /// <summary>
    /// Its 64 bytes equal the size that DeleteNativeWrapper passes to NativeModule.DeleteObject.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.CompilerServices.UnsafeValueType]
    internal struct _PITNativFunc
    {
        private System.Int64 data;
    }
}

namespace CrtImplementationDetails
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LanguageSupport
    {
        private System.Int64 data;
    }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct __std_exception_data
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct NativeRecord36
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord28B
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 47)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct NativeRecord47
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord20
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord12
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord28A
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeHandle8B
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeHandle8C
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeHandle8A
{
    private System.Int64 data;
}

/// <summary>
/// tagDISPPARAMS is 24 bytes, tagEXCEPINFO 64 and tagVARIANT 24.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct tagDISPPARAMS
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct tagEXCEPINFO
{
    private System.Int64 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct tagRECT
{
    private System.Int32 data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct tagVARIANT
{
    private System.Int64 data;
}

/// <summary>
/// tagWNDCLASSW is 72 bytes, the same size as CAtlComModule.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct tagWNDCLASSW
{
    private System.Int64 data;
}
