using System.Windows;
using Carpa.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Windows.Controls;
using IHashObject = Carpa.Collections.IHashObject;

namespace Galbenia.Windows
{
    /// <summary>
    /// The client application. At start it takes the parameters its host page was given (the
    /// server writes them as JSON: rootURI, hasLogin, contextData, ...), then runs Initialize and
    /// DoStartup.
    /// </summary>
    public class Application : System.Windows.Application
    {
        static readonly GamlContext serverContext = new GamlContext();

        public Application()
        {
            App = this;
            // An operation ended by AbortException (UIUtils.CheckError, ...) tells the user why and
            // leaves the application running.
            DispatcherUnhandledException += delegate(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
            {
                if (!(e.Exception is AbortException)) return;
                e.Handled = true;
                if (!string.IsNullOrEmpty(e.Exception.Message)) Galbenia.Windows.Common.MessageBox.Show(e.Exception.Message);
            };
            Startup += delegate(object sender, StartupEventArgs e)
            {
                if (e.Args.Length > 0) LoadInitParams(e.Args[0]);
                Initialize();
                if (Galbenia.Windows.Common.ThemeManager.IsRegistered(Galbenia.Windows.Common.ClientSettings.DefaultSkinName)) Galbenia.Windows.Common.ThemeManager.ApplyTheme(Galbenia.Windows.Common.ClientSettings.DefaultSkinName);
                DoStartup();
            };
        }

        public static Application App { get; private set; }

        /// <summary>
        /// The variables of the server page that started the client.
        /// </summary>
        public static IHashObject ServerContext
        {
            get { return serverContext; }
        }

        public static bool HasLogin { get; private set; }

        protected virtual void Initialize()
        {
        }

        protected virtual void DoStartup()
        {
        }

        static void LoadInitParams(string json)
        {
            IHashObject initParams = (IHashObject)Carpa.Net.WebServiceProxy.ToClient(new JavaScriptSerializer().DeserializeObject(json));
            string root = initParams.GetValue<string>("rootURI");
            if (!string.IsNullOrEmpty(root)) BrowserUtils.RootUri = new System.Uri(root.EndsWith("/") ? root : root + "/");
            HasLogin = initParams.GetValue<bool>("hasLogin");
            IHashObject contextData = initParams.GetValue<IHashObject>("contextData");
            if (contextData != null)
            {
                foreach (var pair in contextData) serverContext[pair.Key] = pair.Value;
            }
        }
    }
}
