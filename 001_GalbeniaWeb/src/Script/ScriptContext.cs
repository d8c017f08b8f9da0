/*
 * Holds the state a script runs in: a variable store, registered tag libraries, the page's HTTP
 * objects and PageInfo, the page stage used for partial updates, and validation rules. Contexts
 * chain through Parent. Reads climb the chain while IsInherit holds, writes go to the parent while
 * IsExport holds, and tag-library registrations are copied upward while IsExportLibraries holds.
 * Setting HttpContext fills the request fields, initializes PageInfo and registers the Request,
 * Session, Application and Server getters plus client-size variables; the header checks need it
 * set first. CompileScript and RunScript parse and run a script against this context.
 */
#region Import Namespaces

using System;
using System.Collections;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Data.Common;

using Galbenia.Web.Common;
using Galbenia.Web.Validation;
using Galbenia.Web.Validation.Validators;
using System.Collections.Generic;
using Galbenia.Web.Script.Internal;
using Galbenia.Web.UI;

#endregion

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 脚本运行上下文，每个上下文就是一层命名空间
	/// <remarks>
	/// <para>
	/// 脚本语言中的&lt;@script>标记实现了链接其它脚本的语句，所有的被链接脚本代码
	/// 与宿主脚本处在同一行执行空间中，如果被链接脚本代码声明了其它变量，这些变量将
	/// 和宿主脚本共享。但如果有多级链接，这种情况比较可怕（变量重定义后有些脚本便
	/// 不能正常工作），为了避免这个问题，这名字空间的机制。
	/// </para>
	/// <para>
	/// 要真正理解ScriptContext的功能必须完全理解脚本语言中的@script标记的用途。
	/// </para>
	/// <para>
	/// 要真正理解ScriptContext的功能必须知道脚本语言中@script标签具有的两种模
	/// 式，放在body外的主要是兼容以往MMT标记，这样做主要是为了提高效率。
	/// </para>
	/// <para>
	/// 每个页面请求时都会创建一个ScriptContext上下文，页面上每个脚本总是
	/// 在一个<tt>ScriptContext</tt>中执行，每个上下文管理着自己的变量堆栈
	/// （用于各种目的的临时变量），同时各种命名空间的标记库也在这个栈上注册。
	/// 如果脚本链接了其它脚本，脚本便会创建一个新的ScriptContext，这个新的
	/// 上下文叫做原上下文的一个子上下文，子上下文内的作用域定义是递进的（类
	/// 似监狱系统中的每一级上诉）。StateTag是一种实现作用域的标记，它会导
	/// 致新上下文的产生，但不会导致新页面的链接。
	/// </para>
	/// </remarks>
    /// </summary>
    public class ScriptContext
    {
        /// <summary>
        /// Created eagerly and initialized by the HttpContext setter, so its values are empty until
        /// that setter runs.
        /// </summary>
        PageInfo pageInfo = new PageInfo();
        HttpContext httpContext;
        HttpRequest request;
        HttpResponse response;
        HttpSessionState session;
        HttpApplicationState application;
        BrowserHelper browser;
        /// <summary>
        /// Stays null when unset, in which case the getter borrows the nearest ancestor's
        /// parameters.
        /// </summary>
        private IDictionary<string, object> requestParams;
        private string updatingControlId;

        private PageStage pageStage = PageStage.FullRequest;

        private const bool DefaultIsInherit = true;
        private const bool DefaultIsExport = false;

        private ScriptContext parent;
        private bool isExport;
        private bool isIherit = true;

        private bool isAsyncRequest;

        /// <summary>
        /// Variables owned by this level only. An entry may hold null and still count as present.
        /// </summary>
        private Hashtable variables = new Hashtable();
        private bool isExportLibraries = true;
        /// <summary>
        /// Each value is either a TagLibrary instance or an "AssemblyName/TypeName" string that
        /// GetTagLibrary resolves on first lookup.
        /// </summary>
        private Hashtable taglibs = new Hashtable();

        private ITag rootTag;

        private Url rootUrl;
        private Url currentUrl;

        private Dictionary<string, object> validationRules = new Dictionary<string, object>();
        private ValidationRule rootValidationRule;

        public ScriptContext()
        {
            // rootUrl is still null at this point, so both URLs start unset until assigned.
            currentUrl = rootUrl;
            // Every context exposes itself to scripts as the "Context" variable.
            variables.Add("Context", this);
        }

        public ScriptContext(ScriptContext parent)
            : this()
        {
            // Assigning the field directly bypasses the Parent setter, so no tag libraries are
            // exported during construction. The parent must already have HttpContext set, because
            // the setter reads its Request.
            this.parent = parent;
            RootUrl = parent.rootUrl;
            CurrentUrl = parent.CurrentUrl;
            HttpContext = parent.HttpContext;
            RootTag = parent.RootTag;
        }

        public HttpContext HttpContext
        {
            get
            {
                return httpContext;
            }
            set
            {
                httpContext = value;
                request = value.Request;
                // The async flag depends on the X-GalbeniaAjax header and is computed once here.
                isAsyncRequest = GetIsAsyncRequest(request);
                response = value.Response;
                session = value.Session;
                application = value.Application;
                pageInfo.Init(value);

                // These writes go through the indexer, which writes to the parent instead when
                // IsExport is on. On a fresh context IsExport is false, so they land locally.
                this["Request"] = new ContextRequest(request);
                this["Session"] = new ContextSession(session);
                this["Application"] = new ContextApplication(application);
                this["Server"] = new ContextServer();

                if (!string.IsNullOrEmpty(Settings.ClientWidthContextName))
                {
                    // Client size falls back to 984 by 555 when the header carries no usable
                    // value. The variable names come from Settings, and an empty name skips
                    // registration.
                    this[Settings.ClientWidthContextName] = GetClientWidth(984);
                }
                if (!string.IsNullOrEmpty(Settings.ClientHeightContextName))
                {
                    this[Settings.ClientHeightContextName] = GetClientHeight(555);
                }
            }
        }

        internal IHashObject ContextData
        {
            get
            {
                IHashObject hash = new HashObject();
                string key;
                // Copies only this level's variables, not the parents', leaving out the five
                // built-in entries.
                foreach (DictionaryEntry entry in variables)
                {
                    key = (string)entry.Key;
                    if (key != "Context"
                        && key != "Request"
                        && key != "Session"
                        && key != "Application"
                        && key != "Server")
                    {
                        hash[key] = entry.Value;
                    }
                }
                return hash;
            }
        }

        public bool IsDebuggingEnabled
        {
            get
            {
                return httpContext != null && httpContext.IsDebuggingEnabled;
            }
        }

        public PageStage PageStage
        {
            get
            {
                return pageStage;
            }
        }

        public bool IsFullRequest
        {
            get
            {
                // A partial page run counts as a full request too; any other stage, such as
                // UpdateControl, gives false.
                return pageStage == PageStage.FullRequest || pageStage == PageStage.RunPagePart;
            }
        }

        public BrowserHelper Browser
        {
            get
            {
                if (browser == null)
                {
                    // Created on first access from the request captured by the HttpContext setter.
                    // Before that setter runs, the helper sees a null request and reports its
                    // defaults.
                    browser = new BrowserHelper(request);
                }
                return browser;
            }
        }

        public bool IsUpdatingControl(string controlId)
        {
            // True only while a single control is being updated, and only for the id given to
            // InitPageStage.
            return pageStage == PageStage.UpdateControl && updatingControlId == controlId;
        }

        internal void InitPageStage(PageStage pageStage)
        {
            this.pageStage = pageStage;
        }

        internal void InitPageStage(PageStage pageStage, string updatingControlId)
        {
            InitPageStage(pageStage);
            this.updatingControlId = updatingControlId;
        }

        internal IDictionary<string, object> RequestParams
        {
            get
            {
                if (requestParams == null && parent != null)
                {
                    // Walks up to the nearest ancestor that has parameters; the result is null
                    // when none does.
                    return parent.RequestParams;
                }
                return requestParams;
            }
            set
            {
                requestParams = value;
            }
        }

        public PageInfo PageInfo
        {
            get
            {
                return pageInfo;
            }
        }

        public HttpRequest Request
        {
            get
            {
                return request;
            }
        }

        public HttpSessionState Session
        {
            get
            {
                return session;
            }
        }

        public HttpApplicationState Application
        {
            get
            {
                return application;
            }
        }

        public bool IsWeb
        {
            get
            {
                return httpContext != null;
            }
        }

        public bool IsAsyncRequest
        {
            get
            {
                return isAsyncRequest;
            }
        }

        private static bool GetIsAsyncRequest(HttpRequest request)
        {
            string[] values = GetGalbeniaRequestHeaderValues(request);
            if (values != null)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Header items are comma separated and trimmed, so "Delta=true,
                    // ClientWidth=1280" marks the request as async.
                    if (values[i].Trim() == "Delta=true")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public int GetClientWidth(int defaultWidth)
        {
            int width = GetGalbeniaClientWidth();
            return width > 0 ? width : defaultWidth;
        }

        public int GetClientHeight(int defaultHeight)
        {
            int height = GetGalbeniaClientHeight();
            return height > 0 ? height : defaultHeight;
        }

        internal int GetGalbeniaClientWidth()
        {
            return GetGalbeniaClientSize("ClientWidth=");
        }

        private int GetGalbeniaClientHeight()
        {
            return GetGalbeniaClientSize("ClientHeight=");
        }

        private int GetGalbeniaClientSize(string name)
        {
            string[] values = GetGalbeniaRequestHeaderValues(request);
            if (values != null)
            {
                // Scans from the last item backwards, so the final occurrence of a name decides.
                // Once a match is found the loop stops, even if its value is rejected.
                for (int i = values.Length - 1; i >= 0; i--)
                {
                    string s = values[i].Trim();
                    if (s.StartsWith(name))
                    {
                        string valueString = s.Substring(name.Length);
                        int p;
                        // Accepts only 101 through 10239. For example "ClientWidth=1280" gives
                        // 1280, while "ClientWidth=50" or a non-number gives 0, and the caller
                        // then uses its default.
                        if (int.TryParse(valueString, out p) && p > 100 && p < 10240)
                        {
                            return p;
                        }
                        break;
                    }
                }
            }
            return 0;
        }

        private static string[] GetGalbeniaRequestHeaderValues(HttpRequest request)
        {
            string[] values = request.Headers.GetValues("X-GalbeniaAjax");
            if (values != null && values.Length > 0)
            {
                // Only the first header instance is used when the header is repeated; a missing
                // header yields null.
                return values[0].Split(',');
            }
            return null;
        }

        public HttpResponse Response
        {
            get
            {
                return response;
            }
        }

        public ScriptContext Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
                // Re-registers every library of this context with the new parent. The parent in
                // turn forwards them further up while its own IsExportLibraries holds.
                if (IsExportLibraries && parent != null)
                {
                    foreach (DictionaryEntry entry in taglibs)
                    {
                        string nameSpace = (string)entry.Key;
                        object obj = entry.Value;
                        if (obj is TagLibrary)
                        {
                            parent.RegisterTagLibrary(nameSpace, (TagLibrary)obj);
                        }
                        else
                        {
                            // String entries are in the unresolved "AssemblyName/TypeName" form
                            // and are forwarded as such.
                            parent.RegisterTagLibrary(nameSpace, (string)obj);
                        }
                    }
                }
            }
        }

        public bool IsExport
        {
            get
            {
                return isExport;
            }
            set
            {
                isExport = value;
            }
        }

        public bool IsInherit
        {
            get
            {
                return isIherit;
            }
            set
            {
                isIherit = value;
            }
        }

        internal Hashtable Variables
        {
            get
            {
                return variables;
            }
        }

        public bool IsExportLibraries
        {
            get
            {
                return isExportLibraries;
            }
            set
            {
                isExportLibraries = value;
            }
        }
        public bool VariableExists(string name)
        {
            bool ret = variables.ContainsKey(name);
            // Follows the same rules as the indexer getter: parents are consulted only when
            // IsInherit is true.
            if (!ret && IsInherit)
            {
                ScriptContext context = Parent;
                if (context != null)
                {
                    ret = context.VariableExists(name);
                }
            }
            return ret;
        }

        public object this[string name]
        {
            get
            {
                object ret = variables[name];
                bool isExist = ret != null || variables.ContainsKey(name);
                // A key present locally wins even when its value is null, hiding any parent value
                // of the same name.
                if (isExist) return ret; //不再继续查找父级

                if (ret == null && IsInherit)
                {
                    ScriptContext context = Parent;
                    if (context != null)
                    {
                        ret = context[name];
                    }
                }
                return ret;
            }
            set
            {
                if (IsExport && Parent != null)
                {
                    // With IsExport the write skips this level entirely. The parent applies its
                    // own IsExport rule, so a chain of exporting contexts passes the value up to
                    // the first non-exporting ancestor.
                    Parent[name] = value;
                }
                else variables[name] = value;
            }
        }

        public object RunParams
        {
            get
            {
                // Stored under "__RunParams" through the indexer, so the inheritance and export
                // rules apply to it.
                return this["__RunParams"];
            }
            set
            {
                this["__RunParams"] = value;
            }
        }

        public void RemoveVariable(string name)
        {
            // Removes only the local entry, after which lookups may find a parent's value again.
            variables.Remove(name);
        }

        protected void ClearVariables()
        {
            variables.Clear();
        }

        internal ITag RootTag
        {
            get
            {
                return rootTag;
            }
            set
            {
                rootTag = value;
            }
        }

        public Url RootUrl
        {
            get
            {
                return rootUrl;
            }
            set
            {
                rootUrl = value;
            }
        }

        public Url CurrentUrl
        {
            get
            {
                return currentUrl;
            }
            set
            {
                currentUrl = value;
            }
        }

        public TagLibrary GetTagLibrary(string namespaceURI)
        {
            // Lookup order is the static registry, then this level, then the parent chain,
            // regardless of IsInherit.
            object library = TagLibrary.GetStatic(namespaceURI);
            if (library == null)
            {
                library = taglibs[namespaceURI];
            }
            if (library == null && parent != null)
            {
                library = parent.GetTagLibrary(namespaceURI);
            }

            if (library is TagLibrary)
            {
                return (TagLibrary)library;
            }

            if (library is string)
            {
                string name = (string)library;
                // Only the first two '/' parts are read. For example "My.Tags/My.Tags.CoreLibrary"
                // loads assembly My.Tags and that type. A string without '/' yields no type, and
                // the method returns null.
                string[] paths = name.Split('/');
                string path = null;
                string className = null;
                int i = 0;
                if (i < paths.Length) path = paths[i];
                if (++i < paths.Length) className = paths[i];

                Type tagType = null;
                if (path != null && className != null)
                {
                    try
                    {
                        Assembly assembly = Assembly.Load(path);
                        tagType = assembly.GetType(className, true);
                    }
                    catch (Exception e)
                    {
                        throw new ScriptException("无法加载标签库 " + name, e);
                    }
                }

                if (tagType != null)
                {
                    object obj = Activator.CreateInstance(tagType);
                    if (obj is TagLibrary)
                    {
                        // The instance replaces the string in this context's table, even when the
                        // string came from a parent, so later lookups here skip reflection.
                        taglibs[namespaceURI] = obj;  //自动作为可接收的标签库注册
                        return (TagLibrary)obj;
                    }
                    else
                    {
                        throw new ScriptException("The tag library object mapped to: "
                                                  + namespaceURI
                                                  + " is not a TagLibrary. Object = "
                                                  + obj);
                    }
                }
            }
            return null;
        }

        public void RegisterTag(string namespaceURI, string name, Type type)
        {
            GetLocalTagLibrary(namespaceURI).RegisterTag(name, type);
        }

        public void RegisterTag(string namespaceURI, Type type)
        {
            GetLocalTagLibrary(namespaceURI).RegisterTag(type);
        }

        private TagLibrary GetLocalTagLibrary(string namespaceURI)
        {
            // An existing library anywhere in the lookup chain, including the static registry,
            // receives the new tag. Only when none exists is a LocalTagLibrary created and
            // registered, and that registration is also exported upward.
            TagLibrary tagLibrary = GetTagLibrary(namespaceURI);
            if (tagLibrary == null)
            {
                tagLibrary = new LocalTagLibrary();
                RegisterTagLibrary(namespaceURI, tagLibrary);
            }
            return tagLibrary;
        }

        public void RegisterTagLibrary(string namespaceURI, TagLibrary taglib)
        {
            taglibs[namespaceURI] = taglib;
            // Propagation is recursive, with each ancestor applying its own IsExportLibraries
            // flag.
            if (IsExportLibraries && parent != null)
            {
                parent.RegisterTagLibrary(namespaceURI, taglib);
            }
        }

        public void RegisterTagLibrary(string namespaceURI, string className)
        {
            taglibs[namespaceURI] = className;
            if (IsExportLibraries && parent != null)
            {
                parent.RegisterTagLibrary(namespaceURI, className);
            }
        }

        public bool IsTagLibraryRegistered(string namespaceURI)
        {
            // Unlike GetTagLibrary, a hit here does not resolve string entries, so a registered
            // but unloadable class name still counts as registered.
            bool ret = TagLibrary.IsRegistered(namespaceURI);
            if (ret) return true;

            ret = taglibs.ContainsKey(namespaceURI);
            if (ret)
            {
                return true;
            }
            else if (parent != null)
            {
                return parent.IsTagLibraryRegistered(namespaceURI);
            }
            return false;
        }

        public IScript CompileScript(Url url)
        {
            Parser parser = new Parser();
            parser.Context = this;
            IScript template = parser.Parse(url);
            return template.Compile();
        }

        internal static Url GetContextUrl(Url url)
        {
            return url.GetBaseUrl();
        }

        public void RunScript(string url)
        {
            HtmlTextWriter writer = new HtmlTextWriter(null, false);
            RunScript(url, writer);
        }

        public void RunScript(string url, HtmlTextWriter writer)
        {
            // Relative URLs resolve against CurrentUrl, so it must be set before running. The
            // script then runs in this same context, not a child.
            Url absUrl = currentUrl.Combine(url);
            IScript template = CompileScript(absUrl);
            template.Run(this, writer);
        }

        internal Dictionary<string, object> ValidationRules
        {
            get
            {
                return validationRules;
            }
        }

        public string ConvertUrl(string url)
        {
            // Passes the page's PathMap folder prefix, which is null when no entry matched, to
            // WebUtils.ConvertUrl.
            return WebUtils.ConvertUrl(url, pageInfo.RootPath);
        }

        public void AddValidationType(Type type)
        {
            // The empty data field is the page-wide key. Dictionary.Add allows one entry per key,
            // so a second registration for the same field throws ArgumentException. That includes
            // the empty key used by both the AddValidationType and AddValidationRule overloads.
            AddValidationType(string.Empty, type);
        }

        public void AddValidationType(string dataField, Type type)
        {
            if (null == type)
                throw new ArgumentNullException("type");
            validationRules.Add(dataField, type);
        }

        public void AddValidationRule(ValidationRule rule)
        {
            AddValidationRule(string.Empty, rule);
        }

        internal ValidationRule SetValidation(string dataField, ValidatorAttribute attribute)
        {
            if (rootValidationRule == null)
            {
                // The root rule is created lazily under the empty data field, so an earlier rule
                // or type registered under that key makes this Add throw.
                rootValidationRule = new ValidationRule();
                AddValidationRule(rootValidationRule);
            }
            // Later calls reuse the same root rule and only add children to it.
            return rootValidationRule.AddChild(dataField, attribute);
        }

        public void AddValidationRule(string dataField, ValidationRule rule)
        {
            if (null == rule)
                throw new ArgumentNullException("rule");
            validationRules.Add(dataField, rule);
        }

        /// <summary>
        /// Empty concrete TagLibrary used for the libraries GetLocalTagLibrary creates on demand.
        /// </summary>
        private class LocalTagLibrary : TagLibrary
        {
        }
    }
}
