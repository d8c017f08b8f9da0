/*
 * Starts the client by reading server-supplied variables, downloading a zipped configuration
 * package and building static ProductManager and PluginManager instances from it. Actions are then
 * run by name: the action's own plugin and any attach-action plugins with no loaded assembly are
 * downloaded one after another by chained success callbacks. Each plugin zip has its assemblies
 * loaded and its optional Plugin type registered. The action is then instantiated, its configured
 * properties are set, and it either navigates to a form or executes. The progress of a chain is
 * kept in one static context per kind, so starting a new request overwrites the context of any
 * chain still running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Framework.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Framework.Models;
using Galbenia.Windows.Framework.Plugins;
using Galbenia.Common;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.Text;
using System.Reflection;

namespace Galbenia.Windows.Framework
{
    public class BootLoaderApplication : Application, IActionExecutor
    {
        /// <summary>
        /// Set only when the server context defines __DesktopAction; when non-empty, ShowDesktop
        /// uses it instead of the configured DesktopAction.
        /// </summary>
        static string desktopActionForTest;

        static ProductManager productManager;
        static PluginManager pluginManager;
        /// <summary>
        /// Sent as the v= query value of the configuration download URL.
        /// </summary>
        static int configsVersionTag;
        static DownloadContext downloadContext;
        static ExecuteContext executeContext;

        bool fileDividePluginName;

        public BootLoaderApplication()
        {
            // App always refers to the most recently constructed instance.
            App = this;
        }

        public new static BootLoaderApplication App { get; private set; }


        protected override void DoStartup()
        {
            // Unlike __DesktopAction, this variable and __FileDividePluginName are read without an
            // existence check, so the server context must supply both with the right types.
            configsVersionTag = (int)((GamlContext)Application.ServerContext)["__ConfigsVersionTag"];

            //See BootLoader.gspx
            FileDividePluginName = (bool)((GamlContext)Application.ServerContext)["__FileDividePluginName"];

            if (((GamlContext)Application.ServerContext).VariableExists("__DesktopAction"))
            {
                desktopActionForTest = (string)((GamlContext)Application.ServerContext)["__DesktopAction"];
            }

            // The plug-ins and the action executor are set up with the tag just read; the
            // application opens its own pages, so the main action is not shown.
            InitPlugin();
        }

        /// <summary>
        /// For example, tag 7 gives the URL "_FW/UI/XapDownload.gspx?Kind=Config&amp;v=7".
        /// DoLoadConfigs parses the package, and ExecuteMainAction runs afterwards only when
        /// showMain is true.
        /// </summary>
        public void InitPlugin(bool showMain = false)
        {
            string url = BrowserUtils.ConvertUrl("_FW/UI/XapDownload.gspx?Kind=Config&v=" + configsVersionTag);
            System.Action successCallback = null;
            if (showMain)
            {
                successCallback = ExecuteMainAction;
            }

            ConfigUtils.Download("配置", url, null, DoLoadConfigs, successCallback);

            // Plugin.Name reads ActionManager.ActionExecutor to pick its naming rule, so the
            // executor in place when plugin names are read decides those names.
            ActionManager.ActionExecutor = this;
        }

        internal static PluginManager PluginManager
        {
            get { return pluginManager; }
        }

        /// <summary>
        /// Read by Plugin.Name: true names a plugin by its file name, false by its folder.
        /// </summary>
        internal bool FileDividePluginName
        {
            get { return fileDividePluginName; }
            private set { fileDividePluginName = value; }
        }

        #region DoLoadConfigs
        /// <summary>
        /// Every call replaces both managers. Each file entry is read as UTF-8 text: the entry
        /// named "Client.config" goes to the product manager, and every other file becomes a
        /// plugin. The plugins are initialised once all entries are read.
        /// </summary>
        void DoLoadConfigs(Stream stream, object state)
        {
            productManager = new ProductManager();
            pluginManager = new PluginManager();
            using (ZipInputStream zipInputStream = new ZipInputStream(stream))
            {
                ZipEntry zipEntry;
                while ((zipEntry = zipInputStream.GetNextEntry()) != null)
                {
                    if (!zipEntry.IsFile)
                    {
                        continue;
                    }

                    // ZipInputStream reads stop at the end of the current entry, so ReadToEnd
                    // returns one entry's text. The reader is left undisposed because disposing a
                    // StreamReader closes the zip stream the loop still needs.
                    string streamData = new StreamReader(zipInputStream, Encoding.UTF8).ReadToEnd();
                    // This is an exact, case-sensitive match on the entry path, so a Client.config
                    // inside a folder is treated as a plugin.
                    if (zipEntry.Name == "Client.config")
                    {
                        productManager.Load(streamData);
                    }
                    else
                    {
                        Plugin plugin = pluginManager.LoadPlugin(zipEntry.Name, streamData);

                        //如果插件是本program插件
                        string programAssemblyShortName = this.GetType().Assembly.FullName;
                        // Keeps the text before the first comma of the full name; for example
                        // "Foo.Bar, Culture=neutral" gives "Foo.Bar".
                        programAssemblyShortName = programAssemblyShortName.Substring(0, programAssemblyShortName.IndexOf(','));
                        if (programAssemblyShortName.Equals(plugin.Name))
                        {
                            // Giving this plugin the running assembly makes PluginAssembly
                            // non-null, so it is never downloaded.
                            plugin.PluginAssembly = this.GetType().Assembly;
                        }

                        // DownloadPlugin turns this time into the version tag of the plugin URL.
                        plugin.LastModifiedTime = zipEntry.DateTime;
                    }
                }
            }

            //初始化插件
            pluginManager.Init();

            // Checked only after all plugins are initialised; a missing DesktopAction fails the
            // whole configuration load.
            if (string.IsNullOrEmpty(productManager.DesktopAction)) throw new InvalidOperationException(string.Format("必须在“{0}”中指定 DesktopAction 属性", "Client.config"));
        }
        #endregion

        #region ExecuteMainAction/DownlaodAndExecuteAction

        /// <summary>
        /// With no login action the desktop is shown at once. If already logged in, the login
        /// action's plugins are still downloaded (without running it) before the desktop appears.
        /// Otherwise the login action is executed.
        /// </summary>
        void ExecuteMainAction()
        {
            if (string.IsNullOrEmpty(productManager.LoginAction))
            {
                ShowDesktop();
            }
            else if (Application.HasLogin)
            {
                DoDownlaodAction(productManager.LoginAction, ShowDesktop);
            }
            else
            {
                ShowLogin();
            }
        }

        /// <summary>
        /// Follows the same download steps as DoExecuteAction, but finishes by calling onSuccess
        /// instead of running the action. When nothing needs downloading, onSuccess runs
        /// synchronously.
        /// </summary>
        static void DoDownlaodAction(string actionName, System.Action onSuccess)
        {
            Models.Action actionModel = pluginManager.GetAction(actionName);
            var actionPlugin = actionModel.Plugin;

            // The property builds a new list on each read, so the RemoveAt calls in the callback
            // consume only this copy.
            var attachActionPlugins = actionModel.NeedDownloadAttachActionPlugins;

            // DoExecuteAction的时候需要创建 Action 和 AttachActions 的 Type 实例
            // 其中 Action 的 Type 位于 actionPlugin 中，所以如果 actionPlugin 还没有下载，需要先下载
            // AttachActions 是附加在其他插件中的，这时可能已经下载了，所以只需要判断那些attachInfo中不在actionPlugin下载列表中的下载
            if (actionPlugin.PluginAssembly != null && attachActionPlugins.Count == 0)
            {
                onSuccess();
            }
            else
            {
                downloadContext = new DownloadContext() { OnSuccess = onSuccess, AttachActionPlugins = attachActionPlugins };
                if (actionPlugin.PluginAssembly == null)
                {
                    // The action's own plugin is fetched first, and its success callback then
                    // works through the attach plugins.
                    DownloadPlugin(actionPlugin, DownloadPlugin_SuccessForDownlaod);
                }
                else
                {
                    DownloadPlugin_SuccessForDownlaod();
                }
            }
        }

        /// <summary>
        /// Carries onSuccess and the remaining plugins across the asynchronous download callbacks
        /// of DoDownlaodAction.
        /// </summary>
        class DownloadContext
        {
            System.Action onSuccess;

            public System.Action OnSuccess
            {
                get { return onSuccess; }
                set { onSuccess = value; }
            }

            IList<Plugin> attachActionPlugins;

            public IList<Plugin> AttachActionPlugins
            {
                get { return attachActionPlugins; }
                set { attachActionPlugins = value; }
            }
        }

        /// <summary>
        /// Pops one plugin per call and passes itself as the next callback. For example, with
        /// plugins A and B it downloads A, is called back and downloads B, is called back with an
        /// empty list and calls OnSuccess.
        /// </summary>
        static void DownloadPlugin_SuccessForDownlaod()
        {
            if (downloadContext.AttachActionPlugins.Count == 0)
            {
                downloadContext.OnSuccess();
            }
            else
            {
                Plugin attachActionPlugin = downloadContext.AttachActionPlugins[0];
                // Removing the plugin before the download starts lets the callback see the next
                // one.
                downloadContext.AttachActionPlugins.RemoveAt(0);

                DownloadPlugin(attachActionPlugin, DownloadPlugin_SuccessForDownlaod);
            }
        }

        public static void ShowLogin()
        {
            // Passing true makes a page action's form navigate through PageManager.
            DoExecuteAction(productManager.LoginAction, null, true);
        }

        public static void ShowDesktop()
        {
            DoExecuteAction(string.IsNullOrEmpty(desktopActionForTest) ? productManager.DesktopAction : desktopActionForTest, null, true);
        }

        /// <summary>
        /// Runs requested actions with isDesktop false: page action forms are tagged with the
        /// action name and the action's Execute is called.
        /// </summary>
        void IActionExecutor.ExecuteAction(string actionName, ActionExecuteParam executeParam)
        {
            DoExecuteAction(actionName, executeParam, false);
        }

        /// <summary>
        /// When the plugin is loaded and no attach plugins are pending, the action runs
        /// synchronously. Otherwise the request is saved in executeContext and the downloads are
        /// chained.
        /// </summary>
        static void DoExecuteAction(string actionName, ActionExecuteParam executeParam, bool isDesktop)
        {
            Models.Action actionModel = pluginManager.GetAction(actionName);
            var actionPlugin = actionModel.Plugin;

            var attachActionPlugins = actionModel.NeedDownloadAttachActionPlugins;

            // DoExecuteAction的时候需要创建 Action 和 AttachActions 的 Type 实例
            // 其中 Action 的 Type 位于 actionPlugin 中，所以如果 actionPlugin 还没有下载，需要先下载
            // AttachActions 是附加在其他插件中的，这时可能已经下载了，所以只需要判断那些attachInfo中不在actionPlugin下载列表中的下载
            if (actionPlugin.PluginAssembly != null && attachActionPlugins.Count == 0)
            {
                DoExecuteAction(actionModel, executeParam, isDesktop);
            }
            else
            {
                executeContext = new ExecuteContext() { Action = actionModel, ExecuteParam = executeParam, IsDesktop = isDesktop, AttachActionPlugins = attachActionPlugins };
                if (actionPlugin.PluginAssembly == null)
                {
                    DownloadPlugin(actionPlugin, DownloadPlugin_SuccessForExecute);
                }
                else
                {
                    DownloadPlugin_SuccessForExecute();
                }
            }
        }

        /// <summary>
        /// Holds the action, parameter and desktop flag until every plugin download for
        /// DoExecuteAction has finished.
        /// </summary>
        class ExecuteContext
        {
            private Models.Action action;

            public Models.Action Action
            {
                get { return action; }
                set { action = value; }
            }


            ActionExecuteParam executeParam;

            public ActionExecuteParam ExecuteParam
            {
                get { return executeParam; }
                set { executeParam = value; }
            }

            bool isDesktop;

            public bool IsDesktop
            {
                get { return isDesktop; }
                set { isDesktop = value; }
            }

            IList<Plugin> attachActionPlugins;

            public IList<Plugin> AttachActionPlugins
            {
                get { return attachActionPlugins; }
                set { attachActionPlugins = value; }
            }
        }

        /// <summary>
        /// Downloads the attach plugins one per callback, in the same order as
        /// DownloadPlugin_SuccessForDownlaod, and runs the saved action once the list is empty.
        /// </summary>
        static void DownloadPlugin_SuccessForExecute()
        {
            if (executeContext.AttachActionPlugins.Count == 0)
            {
                DoExecuteAction(executeContext.Action, executeContext.ExecuteParam, executeContext.IsDesktop);
            }
            else
            {
                Plugin attachActionPlugin = executeContext.AttachActionPlugins[0];
                executeContext.AttachActionPlugins.RemoveAt(0);

                DownloadPlugin(attachActionPlugin, DownloadPlugin_SuccessForExecute);
            }
        }

        /// <summary>
        /// The plugin itself is passed as the download state, so DoLoadPlugin knows which model to
        /// fill in.
        /// </summary>
        private static void DownloadPlugin(Plugin plugin, System.Action onSuccess)
        {
            int versionTag = ConfigUtils.GetVersionTag(plugin.LastModifiedTime);
            string url = BrowserUtils.ConvertUrl(string.Format("_FW/UI/XapDownload.gspx?Kind=Plugin&Name={0}&v={1}", plugin.Name, versionTag));

            ConfigUtils.Download("插件", url, plugin, DoLoadPlugin, onSuccess);
        }

        /// <summary>
        /// Every file entry is loaded as an assembly. The entry whose file name, without extension,
        /// matches plugin.Assembly ignoring case becomes PluginAssembly; for example "Foo.Bar.dll"
        /// matches "foo.bar". If none matches, the load fails.
        /// </summary>
        static void DoLoadPlugin(Stream stream, object state)
        {
            Plugin plugin = (Plugin)state;
            // A single copy buffer is reused for all entries.
            byte[] buf = new byte[4096];
            List<string> assemblyNameList = new List<string>();

            Assembly assembly;
            using (ZipInputStream zipInputStream = new ZipInputStream(stream))
            {
                ZipEntry zipEntry;
                while ((zipEntry = zipInputStream.GetNextEntry()) != null)
                {
                    if (!zipEntry.IsFile)
                    {
                        continue;
                    }

                    AssemblyPart assemblyPart = new AssemblyPart();
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        StreamUtils.Copy(zipInputStream, memoryStream, buf);
                        // The stream is rewound after the copy so Load reads from the first byte.
                        memoryStream.Position = 0;
                        assembly = assemblyPart.Load(memoryStream);
                    }

                    var assemblyName = Path.GetFileNameWithoutExtension(zipEntry.Name);
                    assemblyNameList.Add(assemblyName);

                    if (string.Equals(assemblyName, plugin.Assembly, StringComparison.OrdinalIgnoreCase))
                    {
                        plugin.PluginAssembly = assembly;
                    }
                }
            }

            assembly = plugin.PluginAssembly;
            // The message lists every assembly name found so a mismatch in the Assembly attribute
            // can be spotted.
            if (assembly == null) throw new InvalidOperationException(string.Format("“{0}”中没找到程序集“{1}”", string.Join(",", assemblyNameList.ToArray()), plugin.Assembly));

            // For Assembly "Foo.Bar" the type looked for is "Foo.Bar.Plugin". A plugin without
            // this type is loaded without registration.
            string pluginTypeName = string.Format("{0}.Plugin", plugin.Assembly);
            Type typeOfPlugin = assembly.GetType(pluginTypeName);

            if (typeOfPlugin != null)
            {
                // Activator.CreateInstance needs a parameterless constructor on this type.
                object pluginObj = Activator.CreateInstance(typeOfPlugin);
                var attachAction = pluginObj as IPlugin;
                if (attachAction == null) throw new InvalidOperationException(string.Format("“{0}”没有实现接口“Galbenia.Windows.Framework.IPlugin”", pluginTypeName));

                try
                {
                    attachAction.Register();
                }
                catch (Exception ex)
                {
                    // The original exception is kept as the inner exception.
                    throw new InvalidOperationException(string.Format("调用“{0}”的 Register 接口失败", pluginTypeName), ex);
                }
            }
        }

        #endregion

        #region DoExecuteAction

        /// <summary>
        /// The action type is resolved once and cached on the model, and the attach action types
        /// are resolved and registered at the same time. The action is created and its configured
        /// properties applied. An IActionEx also gets its name and parameter, and an IPageAction
        /// has its form prepared. A desktop page action navigates to its form; everything else
        /// calls Execute.
        /// </summary>
        static void DoExecuteAction(Models.Action actionModel, ActionExecuteParam executeParam, bool isDesktop)
        {
            //注意，这里的类型 IAction 是指 program 中使用的 类型，是同一个类型，因此可以转换
            if (actionModel.ActionType == null)
            {
                // This lookup needs PluginAssembly, which is why the callers download the plugin
                // before reaching this point.
                actionModel.ActionType = ConfigUtils.GetType(actionModel.Plugin.PluginAssembly, actionModel.TypeFullName);
                actionModel.InitAttachActionsType();
            }
            // The cast throws if the configured type does not implement IAction.
            IAction action = (IAction)Activator.CreateInstance(actionModel.ActionType);

            ApplyProperties(action, actionModel.Properties);

            IActionEx actionEx = action as IActionEx;
            Form form = null;
            if (actionEx != null)
            {
                actionEx.ActionName = actionModel.Name;
                if (executeParam != null)
                {
                    // A null parameter leaves whatever ExecuteParam the action already has.
                    actionEx.ExecuteParam = executeParam;
                }

                //如果是导航操作
                IPageAction pageAction = action as IPageAction;
                if (pageAction != null)
                {
                    Form pageActionForm = pageAction.Form;
                    if (executeParam != null)
                    {
                        // The execute event runs before PageParams is assigned below.
                        executeParam.RaiseExecuteEvent(pageActionForm);//设置 Form 的某些值，如 ID等等
                    }

                    PageActionExecuteParam pageActionExecuteParam = executeParam as PageActionExecuteParam;
                    if (pageAction != null && pageActionExecuteParam != null)
                    {
                        pageAction.Form.PageParams = pageActionExecuteParam.PageParams;
                    }

                    if (pageActionForm != null && !isDesktop)
                    {
                        MDIPanel.SetFormActionName(pageActionForm, actionModel.Name);
                    }

                    if (isDesktop)
                    {
                        form = pageActionForm;
                    }
                }
            }

            // A desktop page action whose Form is null also falls back to Execute.
            if (form != null)
            {
                // Set before navigating so the page is resolved against the action's plugin
                // assembly.
                PageManager.DefaultAssembly = actionModel.Plugin.PluginAssembly;
                PageManager.Navigate(form);
            }
            else
            {
                action.Execute();
            }
        }

        /// <summary>
        /// Each configured property must name a public instance property of the action; GetProperty
        /// matches the name case-sensitively. The value is converted to that property's type and
        /// then set through GamlUtils.
        /// </summary>
        static void ApplyProperties(object instance, IList<Property> properties)
        {
            Type type = instance.GetType();

            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            foreach (Property property in properties)
            {
                string propName = property.Name;
                PropertyInfo port = type.GetProperty(propName, flags);
                if (port == null) throw new InvalidOperationException(string.Format("类“{0}”没有属性“{1}”", type.FullName, propName));

                object value = GamlUtils.ConvertPropValue(property.Value, propName, port.PropertyType);
                GamlUtils.SetControlProp(instance, port, propName, value);
            }
        }
        #endregion
    }
}
