/*
 * Derives the identity of a requested script page: the assembly that holds its controller, the
 * controller class name, the page file name, the base URL for relative resources and the ajax
 * paths of its web methods. Init takes the app-relative request path. ParsePath maps its first
 * folder to an assembly through the configured PathMap, falling back to the root pages assembly,
 * and the rest of the path supplies the class and page names. Resource URLs point at the R.axd
 * handler. Script resource paths are remapped through a process-wide cache of
 * ScriptResourceAttribute entries unless JavaScript debugging is on.
 */
#region Import Namespaces

using System;
using System.IO;
using System.Web;
using System.Reflection;
using System.Collections;

using Galbenia.Web.Configuration;
using Galbenia.Web.Script;
using Galbenia.Web.Handlers;
using Galbenia.Web.Common;

#endregion

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 与客户请求的WEB页面标识
    /// </summary>
    /// <remarks>
    /// 
    /// 服务器端脚本是由一个Url指示，这个Url指向的是一个物理文件名。
    /// 这个URL可以由ScriptContext的RootUrl属性和CurrentUrl属性表示。请求Url
    /// 中不包含程序集名（PassportDemo）。
    /// 
    /// 服务器端通用程序文件（.cs文件）编译在某个程序集中（PassportDemo）。
    /// 这里PassportDemo叫做当前程序集名，通用程序类的全名是由
    /// PassportDemo.default组成。
    /// 
    /// 服务器端脚本中的资源Url（比如一个.js文件）不能由当前Url配合
    /// 脚本模板Url直接完成定位，必须增加VirPath属性信息。这个功能已经被
    /// 封装在PageInfo类中。
    /// 
    /// 页面上可能需要使用HTTP请求的方式调用通用程序中的一个方法 （该方法的发要求
    /// 是Public，并且继承自Controller类）
    /// 因此需要记录通用程序所在的程序集及类型名称，从而能通过反射调用其实例
    /// 的方法。（在框架中URL也是指向这些方法的）
    /// </remarks>
    public class PageInfo
    {
        internal const string cGspx = ".gspx";
        private const string cAjax = ".ajax";
        /// <summary>
        /// Shared by all instances. It is set from configuration in the static constructor and
        /// replaced by RegisterPagesAssembly.
        /// </summary>
        private static string rootAssemblyName;
        /// <summary>
        /// Per-assembly maps from script path to binary path, shared across requests. The
        /// synchronized wrapper covers single reads and writes, and creating a map is serialized by
        /// locking this table.
        /// </summary>
        private static readonly Hashtable assemblyScriptResourceMap = Hashtable.Synchronized(new Hashtable());
        private HttpContext context;
        private string scriptPath;
        private string baseUrl;
        private string assemblyName;
        private string controllerName;
        private string pageName;
        private Controller controller;
        private bool hasWebService;
        /// <summary>
        /// Folder prefix with a trailing slash, such as "admin/". It is set only when ParsePath
        /// finds a PathMap entry.
        /// </summary>
        private string rootPath;

        static PageInfo()
        {
            rootAssemblyName = GalbeniaWebSection.ApplicationSettings.PagesAssembly;
            if (string.IsNullOrEmpty(rootAssemblyName))
            {
                Hashtable pathMap = GalbeniaWebSection.ApplicationSettings.PathMap;
                if (pathMap != null)
                {
                    // The PathMap entry under the empty key serves as the default pages assembly
                    // when PagesAssembly is not configured.
                    rootAssemblyName = (string)pathMap[string.Empty];
                }
            }
        }

        internal void Init(HttpContext context)
        {
            this.context = context;
            HttpRequest request = context.Request;
            // Removes the leading "~/", for example "~/admin/user/list.gspx" becomes
            // "admin/user/list.gspx".
            Init(request.AppRelativeCurrentExecutionFilePath.Substring(2));
        }

        internal void Init(string scriptPath)
        {
            // ScriptPath keeps the unshortened path because it is stored before ParsePath edits
            // the local copy.
            this.scriptPath = scriptPath;
            // Continuing the example with an "admin" PathMap entry mapped to Demo.Pages: the path
            // shrinks to "user/list.gspx", the class becomes "user.list", ControllerName becomes
            // "Demo.Pages.user.list" and PageName becomes "user/list.gspx". BaseUrl ends as
            // AppRootPath plus "admin/user/" once everything after the last slash is cut.
            assemblyName = ParsePath(ref scriptPath);
            string className = Path.GetFileNameWithoutExtension(scriptPath.Replace('/', '.'));
            controllerName = assemblyName + "." + className;
            pageName = Path.ChangeExtension(scriptPath, cGspx);
            // When no PathMap entry matched, rootPath is null on a fresh instance, and
            // concatenation treats it as empty.
            baseUrl = WebUtils.AppRootPath + rootPath + scriptPath;
            int n = baseUrl.LastIndexOf('/');
            if (n >= 0)
            {
                baseUrl = baseUrl.Substring(0, n + 1);
            }
        }

        internal string ScriptPath
        {
            get
            {
                return scriptPath;
            }
        }

        /// <summary>
        /// Returns the assembly name mapped to the path's first folder. On a match it strips that
        /// folder from path and records it in rootPath. A path with no folder, a path starting with
        /// '/', or a folder missing from PathMap keeps the path whole and yields RootAssemblyName.
        /// </summary>
        private string ParsePath(ref string path)
        {
            Hashtable pathMap = GalbeniaWebSection.ApplicationSettings.PathMap;
            if (pathMap != null)
            {
                int p = path.IndexOf('/');
                if (p > 0)
                {
                    string rootKey = path.Substring(0, p);
                    string assemblyMap = (string)pathMap[rootKey];
                    if (assemblyMap != null)
                    {
                        path = path.Substring(p + 1);
                        rootPath = rootKey + '/';
                        return assemblyMap;
                    }
                }
            }
            return rootAssemblyName;
        }

        internal static void RegisterPagesAssembly(Assembly assembly)
        {
            // Overrides the configured root assembly for every PageInfo and makes the assembly
            // available to ResourceHandler under its short name.
            rootAssemblyName = assembly.GetName().Name;
            ResourceHandler.AddAssembly(rootAssemblyName, assembly);
        }

        internal void SetController(Controller value)
        {
            controller = value;
            if (value != null)
            {
                // Checks for web-service methods at the controller's ajax path. Passing null
                // leaves HasWebService as it was.
                hasWebService = Galbenia.Web.Ajax.WebServiceClientProxyGenerator.HasWebServiceMethod(ControllerPath + cAjax);
            }
        }

        internal void SetControllerName(string value)
        {
            controllerName = value;
        }

        public static string RootAssemblyName
        {
            get
            {
                return rootAssemblyName;
            }
        }

        public string AssemblyName
        {
            get
            {
                return assemblyName;
            }
        }

        public string ControllerName
        {
            get
            {
                return controllerName;
            }
        }

        public string PageName
        {
            get
            {
                return pageName;
            }
        }

        public string PageFilename
        {
            get
            {
                return Path.GetFileName(pageName);
            }
        }

        public string ControllerPath
        {
            get
            {
                // For example "Demo.Pages/Demo.Pages.user.list". AjaxPath appends ".ajax", and
                // GetWebMethodPath then appends "/" and the method name.
                return assemblyName + '/' + controllerName;
            }
        }

        public string BaseUrl
        {
            get
            {
                return baseUrl;
            }
        }

        internal Controller Controller
        {
            get
            {
                return controller;
            }
        }

        public bool HasController
        {
            get
            {
                return controller != null;
            }
        }

        internal bool HasWebService
        {
            get
            {
                return hasWebService;
            }
        }

        internal string AjaxPath
        {
            get
            {
                return ControllerPath + cAjax;
            }
        }

        internal string WebMethodBasePath
        {
            get
            {
                return WebUtils.AppRootPath + AjaxPath;
            }
        }

        internal string RootPath
        {
            get
            {
                return rootPath;
            }
        }

        internal string GetWebMethodPath(string methodName)
        {
            return WebMethodBasePath + '/' + methodName;
        }

        public static string GetAssemblyWebResourceRootPath(string assemblyName, bool useVersionTag)
        {
            // Builds "{AppRootPath}R.axd?{key}/". The key is the assembly's resource tag from
            // ResourceHandler, or the bare assembly name when useVersionTag is false.
            return string.Format("{0}R.axd?{1}/",
                WebUtils.AppRootPath,
                useVersionTag ? ResourceHandler.GetAssemblyResourceTag(assemblyName) : assemblyName);
        }

        public string GetWebResourceUrl(string path)
        {
            return GetAssemblyWebResourceRootPath(assemblyName, true) + path;
        }

        public string GetGalbeniaWebResourceUrl(string path)
        {
            return GetAssemblyWebResourceRootPath("Galbenia.Web", true) + path;
        }

        bool IsJsDebuggingEnabled
        {
            get
            {
                // The configuration setting EnableDebugJs wins. Otherwise "DebugJs=1" in the query
                // string turns debugging on for the rest of the session, "DebugJs=0" turns it off,
                // and any other request follows the stored session flag. Without EnableDebugJs
                // this needs the HttpContext from Init(HttpContext) and an available session.
                if (GalbeniaWebSection.ApplicationSettings.EnableDebugJs)
                    return true;

                string debugJs = context.Request.QueryString["DebugJs"];
                if ("1" == debugJs)
                {
                    context.Session["__DebugJs"] = true;
                    return true;
                }
                else if ("0" == debugJs)
                {
                    context.Session.Remove("__DebugJs");
                    return false;
                }
                else if (context.Session["__DebugJs"] != null)
                {
                    return true;
                }
                return false;
            }
        }

        public string GetAssemblyScriptResourceUrl(string assemblyName, string path)
        {
            return GetAssemblyScriptResourceUrl(assemblyName, path, true);
        }

        public string GetAssemblyScriptResourceUrl(string assemblyName, string path, bool useVersionTag)
        {
            ModifyAssemblyScriptResourcePath(assemblyName, ref path);
            return GetAssemblyWebResourceRootPath(assemblyName, useVersionTag) + path;
        }

        internal void ModifyAssemblyScriptResourcePath(string assemblyName, ref string path)
        {
            // With debugging on, the requested script path is used as given.
            if (!IsJsDebuggingEnabled)
            {
                Hashtable assemblyMap = (Hashtable)assemblyScriptResourceMap[assemblyName];
                if (assemblyMap == null)
                {
                    // Double-checked: the map is looked up again under the lock, so each
                    // assembly's attributes are read and stored only once.
                    lock (assemblyScriptResourceMap)
                    {
                        assemblyMap = (Hashtable)assemblyScriptResourceMap[assemblyName];
                        if (assemblyMap == null)
                        {
                            assemblyMap = new Hashtable();
                            Assembly assembly = ResourceHandler.GetAssembly(assemblyName);
                            ScriptResourceAttribute[] attrs = (ScriptResourceAttribute[])
                                assembly.GetCustomAttributes(typeof(ScriptResourceAttribute), false);
                            foreach (ScriptResourceAttribute attr in attrs)
                            {
                                // A later attribute with the same ScriptPath overwrites an earlier
                                // one's entry.
                                assemblyMap[attr.ScriptPath] = attr.BinaryPath;
                            }
                            assemblyScriptResourceMap[assemblyName] = assemblyMap;
                        }
                    }
                }

                // Paths without a registered ScriptResourceAttribute pass through unchanged.
                if (assemblyMap.ContainsKey(path))
                {
                    path = (string)assemblyMap[path];
                }
            }
        }

        public string GetScriptResourceUrl(string path)
        {
            // Uses this page's own assembly and the version tag.
            return GetAssemblyScriptResourceUrl(assemblyName, path);
        }

        public string GetScriptResourceUrl(string path, bool useVersionTag)
        {
            return GetAssemblyScriptResourceUrl(assemblyName, path, useVersionTag);
        }
    }
}
