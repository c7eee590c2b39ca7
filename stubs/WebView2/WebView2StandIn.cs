// Stand-in for the WebView2 browser control (Microsoft.Web.WebView2.WinForms and .Core). The real
// control drives a native browser that cannot run here. This one keeps WebView2's contract for the
// members the add-in calls: CoreWebView2 stays null until initialisation, the completion event is
// raised on the UI thread, scripts run asynchronously and in order in one JavaScript engine (Jint)
// per CoreWebView2 whose global object is `window`, results come back JSON-encoded ("null" for
// undefined or a thrown error), host objects are reachable as chrome.webview.hostObjects.<name>, and
// navigation records Source and shows the address (there is no network).
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Jint;
using Jint.Native;
using Jint.Native.Json;
using Jint.Runtime;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2EnvironmentOptions
    {
    }

    public class CoreWebView2ControllerOptions
    {
    }

    public class CoreWebView2Environment
    {
        private CoreWebView2Environment(string browserExecutableFolder, string userDataFolder)
        {
            BrowserExecutableFolder = browserExecutableFolder;
            UserDataFolder = userDataFolder;
        }

        public string BrowserExecutableFolder { get; }

        public string UserDataFolder { get; }

        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            return Task.FromResult(new CoreWebView2Environment(browserExecutableFolder, userDataFolder));
        }
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2InitializationCompletedEventArgs(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
    }

    /// <summary>
    /// The page: one script engine; scripts are queued and run one after the other off the UI
    /// thread.
    /// </summary>
    public class CoreWebView2
    {
        private readonly Engine m_engine = new Engine();
        private readonly object m_lock = new object();
        private Task m_lastScript = Task.FromResult(0);

        internal CoreWebView2()
        {
            m_engine.Execute("var window = globalThis; var chrome = { webview: { hostObjects: {} } };");
        }

        public void AddHostObjectToScript(string name, object rawObject)
        {
            lock (m_lock)
            {
                m_engine.Evaluate("chrome.webview.hostObjects").AsObject().Set(name, JsValue.FromObject(m_engine, rawObject));
            }
        }

        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            lock (m_lock)
            {
                Task<string> script = m_lastScript.ContinueWith(previous => Run(javaScript), CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Default);
                m_lastScript = script;
                return script;
            }
        }

        private string Run(string javaScript)
        {
            lock (m_lock)
            {
                try
                {
                    JsValue json = new JsonSerializer(m_engine).Serialize(m_engine.Evaluate(javaScript));
                    return json.IsUndefined() ? "null" : json.AsString();
                }
                catch (JavaScriptException)
                {
                    return "null";
                }
            }
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        private readonly Label m_lblAddress = new Label();
        private Uri m_source;

        public WebView2()
        {
            m_lblAddress.Dock = DockStyle.Fill;
            Controls.Add(m_lblAddress);
        }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        public CoreWebView2 CoreWebView2 { get; private set; }

        public double ZoomFactor { get; set; } = 1.0;

        /// <summary>
        /// Navigates: the address is recorded and shown.
        /// </summary>
        public Uri Source
        {
            get { return m_source; }
            set
            {
                m_source = value;
                m_lblAddress.Text = value.ToString();
            }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null, CoreWebView2ControllerOptions controllerOptions = null)
        {
            TaskCompletionSource<bool> completion = new TaskCompletionSource<bool>();
            BeginInvoke(new Action(() =>
            {
                if (CoreWebView2 == null)
                    CoreWebView2 = new CoreWebView2();
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs(true));
                completion.SetResult(true);
            }));
            return completion.Task;
        }

        public Task<string> ExecuteScriptAsync(string script)
        {
            if (CoreWebView2 == null)
                throw new InvalidOperationException("The instance of CoreWebView2 is uninitialized.");
            return CoreWebView2.ExecuteScriptAsync(script);
        }
    }
}
