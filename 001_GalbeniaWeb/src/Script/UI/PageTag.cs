/*
 * Renders a script page's root tag in one of three shapes: a full HTML document, a page-part div
 * placed inside another page, or a length-prefixed delta string for async requests. While the body
 * renders, child tags register CSS links, script includes, style blocks, init scripts and controls
 * on this tag. Each render path emits what was collected only after the body has rendered, so the
 * body is always rendered first, into a buffer when the head must precede it. A page part forwards
 * its links, styles and init script to the root PageTag in the context, and the root PageTag emits
 * them. Page IDs are hashes of the controller name, and for ID also of the request parameters.
 */
namespace Galbenia.Web.Script.UI {
        using System.Collections;
        using System.Collections.Generic;
        using System.Collections.Specialized;
        using System.Globalization;
        using System.Text;
        using System.Web;
        using System.Web.SessionState;
        using Galbenia.Common;
        using Galbenia.Web.Ajax;
        using Galbenia.Web.Common;
        using Galbenia.Web.Configuration;
        using Galbenia.Web.Handlers;
        using Galbenia.Web.Script.Core;
        using Galbenia.Web.Validation;
        
        [ChildType(typeof(WebControl), typeof(Galbenia.Web.Script.UI.Hotkey), typeof(LiteralControl), typeof(Galbenia.Web.Ajax.WebService), typeof(RunTag), typeof(Galbenia.Web.Script.Actions.Report), TypeName="Control")]
        [NotChildType(typeof(TabPage), typeof(Galbenia.Web.Script.Content.HintMenuItem), typeof(Galbenia.Web.Script.Content.PanelCaption), typeof(Galbenia.Web.Script.Content.PanelTab), typeof(Galbenia.Web.Script.Content.LinkCommandParam), typeof(Galbenia.Web.Script.Content.CustomColumn))]
        public class PageTag : Tag {
            
            /// <summary>
            /// Separates the length, type and content of each block written by DoPrepareDeltaBlock.
            /// </summary>
            private const char LengthEncodeDelimiter = '|';
            
            /// <summary>
            /// Set from writer.Indenting in DoTag. When true, GetIdent returns four spaces and
            /// ScriptAppendLine adds line breaks, so generated script is laid out line by line;
            /// otherwise it is packed into one line.
            /// </summary>
            private bool isDebuggingOutput;
            
            /// <summary>
            /// Default title. The full page always writes a title; DoRenderDelta sends a pageTitle
            /// block only when the title is non-empty.
            /// </summary>
            private string title = "无标题页";
            
            /// <summary>
            /// Written by WriteContentType in the full page head.
            /// </summary>
            private string charset = "gb2312";
            
            /// <summary>
            /// Body style. Margin and CssStyle write into it, and only DoRenderPage emits it, as
            /// the body style attribute.
            /// </summary>
            private CssStyleCollection style = new CssStyleCollection();
            
            /// <summary>
            /// Keyed by name. Assigning an existing key replaces its URL in place, so a
            /// re-registered key such as "__skin" yields one link. Links are emitted by index in
            /// first-insertion order.
            /// </summary>
            private NameValueCollection cssLinks = new NameValueCollection();
            
            /// <summary>
            /// Keyed like cssLinks, so registering the same key or URL twice produces one include.
            /// Includes are written in first-insertion order.
            /// </summary>
            private NameValueCollection scriptIncludes = new NameValueCollection();
            
            /// <summary>
            /// Raw statements that DoPrepareInitScript places inside the page's init function,
            /// after the form and action variables are declared.
            /// </summary>
            private IList<string> initScripts = new List<string>();
            
            /// <summary>
            /// Cache for the ID property; filled on first read and never recomputed.
            /// </summary>
            private string id;
            
            private string skinName;
            
            /// <summary>
            /// Holds the value after the DataSource setter has converted it. DoPrepareInitScript
            /// serializes it into form.dataBind and registers its type for validation under the
            /// empty key.
            /// </summary>
            private object dataSource;
            
            private bool fullWindow;
            
            private string cssClass;
            
            /// <summary>
            /// Raw text in the form "TypeName" or "TypeName, path1, path2". InitActionType splits
            /// it into actionTypeName and actionScriptPaths.
            /// </summary>
            private string actionType;
            
            private string onLoaded;
            
            private string onClose;
            
            private string onChange;
            
            private string closeButton;
            
            private HAlign hAlign = HAlign.Left;
            
            private VAlign vAlign = VAlign.Top;
            
            private string activeControl;
            
            private bool isSupportedBrowser = true;
            
            private string[] actionScriptPaths;
            
            private string actionTypeName;
            
            /// <summary>
            /// Set only when the action type name is non-empty. Its presence switches on the action
            /// variable, delegate wrapping in GetScriptEvent and action.initialize.
            /// </summary>
            private string actionId;
            
            private JavaScriptSerializer serializer;
            
            /// <summary>
            /// Lazily created. Null means no block was added, and the render paths test for that.
            /// </summary>
            private IList<string> styleBlocks;
            
            /// <summary>
            /// Lazily created by AddScriptBlock. Non-null alone is enough to make the render paths
            /// emit a script.
            /// </summary>
            private IList<string> scriptBlocks;
            
            /// <summary>
            /// Concatenated init scripts handed up by page parts. Any non-null value, even empty,
            /// makes the root page emit its init function.
            /// </summary>
            private string pagePartInitScripts;
            
            /// <summary>
            /// IDs of page parts that contributed init script. They are passed to form._addChilds,
            /// and their presence also keeps DoPrepareInitScript from returning early.
            /// </summary>
            private IList<string> pagePartIDs;
            
            /// <summary>
            /// Backing value for ConfigID. Zero means no form.set_configId call is emitted.
            /// </summary>
            private int ck;
            
            /// <summary>
            /// Validation types keyed by node name; the empty key is the form-level node used for
            /// the data source type.
            /// </summary>
            private Dictionary<string, System.Type> validationTypes = new Dictionary<string, System.Type>();
            
            /// <summary>
            /// Maps each registered control ID to its ScriptControl, so AddControl can report which
            /// control already owns an ID.
            /// </summary>
            private Hashtable controls = new Hashtable();
            
            /// <summary>
            /// Last number handed out for each prefix by GetControlID.
            /// </summary>
            private Hashtable controlIds = new Hashtable();
            
            /// <summary>
            /// Lazily created by Metas. It is written only into the full page head.
            /// </summary>
            private NameValueCollection metas;

            private string internalId;

            public PageTag() {
            }

            /// <summary>
            /// Chooses the render path. The browser check and action parsing run first because
            /// every path, and the children rendered inside it, read their results. The page-part
            /// stage takes precedence over the async test.
            /// </summary>
            public override void DoTag(HtmlTextWriter writer) {
                HttpRequest request = this.context.Request;
                // The browser is treated as supported when there is no request, when its reported
                // name is not "IE", or when its major version is at least 6. For example, name
                // "IE" with major version 5 gives false: the full page then gets an alert instead
                // of its script and no script includes.
                this.isSupportedBrowser = ((request == null) 
                    || ((request.Browser.Browser != "IE") 
                        || (request.Browser.MajorVersion >= 6)));
                this.isDebuggingOutput = writer.Indenting;
                // Must run before InvokeBody, because children call GetScriptEvent and
                // CheckRegisterOtherScriptInclude reads actionId and actionScriptPaths.
                this.InitActionType();
                if ((this.context.PageStage == PageStage.RunPagePart)) {
                    this.DoRenderPagePart(writer);
                }
                else if (!this.IsAsyncRequest) {
                    this.DoRenderPage(writer);
                }
                else {
                    this.DoRenderDelta(writer);
                }
            }

            private void InitActionType() {
                PageTag.ParseActionType(this.actionType, out this.actionTypeName, out this.actionScriptPaths);
                if (!string.IsNullOrEmpty(this.actionTypeName)) {
                    // For example, an ID of "ab12" gives "$ab12$__action", which is also the
                    // client variable name used by $createDelegate.
                    this.actionId = ("$" + (this.ID + "$__action"));
                }
            }

            /// <summary>
            /// Splits on commas. "My.Action, js/a.js, lib/b.js" gives the name "My.Action" and the
            /// paths ["js/a.js", "lib/b.js"], each trimmed. Text with no comma becomes the name
            /// untrimmed, with null paths; null input gives null for both.
            /// </summary>
            private static void ParseActionType(string actionType, out string actionTypeName, out string[] actionScriptPaths) {
                if ((actionType != null)) {
                    string[] items = actionType.Split(',');
                    if ((items.Length >= 2)) {
                        actionTypeName = items[0].Trim();
                        actionScriptPaths = new string[(items.Length - 1)];
                        for (int i = 1; (i < items.Length); i++) {
                            actionScriptPaths[(i - 1)] = items[i].Trim();
                        }
                        return;
                    }
                }
                actionTypeName = actionType;
                actionScriptPaths = null;
            }

            /// <summary>
            /// Splits a comma list and trims each entry. Empty entries stay as empty strings, and
            /// null input returns null.
            /// </summary>
            private static string[] ParseTestJs(string testJs) {
                if ((testJs != null)) {
                    string[] items = testJs.Split(',');
                    string[] paths = new string[items.Length];
                    for (int i = 0; (i < items.Length); i++) {
                        paths[i] = items[i].Trim();
                    }
                    return paths;
                }
                return null;
            }

            /// <summary>
            /// Returns an inline handler unchanged when InlineEventHandler.Parse accepts it.
            /// Otherwise, when the page has an action, a name with no dot, or one starting with a
            /// dot, is bound to it: "save" becomes $createDelegate($ab12$__action,"save"). A dotted
            /// name such as "grid.save", or any name on a page without an action, is returned
            /// unchanged.
            /// </summary>
            internal string GetScriptEvent(string method) {
                if (InlineEventHandler.Parse(ref method)) {
                    return method;
                }
                else {
                    if ((this.actionId == null)) {
                        return method;
                    }
                    else {
                        int pos = method.IndexOf('.');
                        if ((pos <= 0)) {
                            method = (((("$createDelegate(" + this.actionId) + ",\"") 
                                + (method + "\")")));
                        }
                        return method;
                    }
                }
            }

            /// <summary>
            /// Keeps a counter per prefix, starting at 1, for the life of this tag. "btn" gives
            /// "btn1" and then "btn2", while "txt" still starts at "txt1".
            /// </summary>
            internal string GetControlID(string prefix) {
                int num;
                if (!this.controlIds.ContainsKey(prefix)) {
                    num = 1;
                }
                else {
                    num = ((int)(this.controlIds[prefix])) + 1;
                }
                this.controlIds[prefix] = num;
                return (prefix + num);
            }

            /// <summary>
            /// Scopes a control ID to this page: with ID "ab12", "name" becomes "$ab12$name". Null
            /// or empty input is returned as is.
            /// </summary>
            public string GetControlClientID(string id) {
                string clientID = id;
                if (!string.IsNullOrEmpty(id)) {
                    clientID = ("$" + (this.ID + ("$" + id)));
                }
                return clientID;
            }
            
            public string SkinName {
                get {
                    // An unset or empty skin name falls back to the configured default skin.
                    if (string.IsNullOrEmpty(this.skinName)) {
                        return GalbeniaWebSection.ApplicationSettings.DefaultSkinName;
                    }
                    else {
                        return this.skinName;
                    }
                }
                set {
                    this.skinName = value;
                }
            }

            /// <summary>
            /// Returns a relative path such as "skins/blue/"; callers prefix it with a resource
            /// root.
            /// </summary>
            private string GetSkinBasePath(string skinName) {
                return ("skins/" 
                            + (skinName + "/"));
            }

            private string SkinBasePath {
                get {
                    return this.GetSkinBasePath(this.SkinName);
                }
            }

            /// <summary>
            /// Renders the body inside a div that carries the page ID.
            /// CheckRegisterOtherScriptInclude runs first so that controller and action includes
            /// land in this tag's collections and are forwarded with the rest.
            /// </summary>
            private void DoRenderPagePart(HtmlTextWriter writer) {
                this.CheckRegisterOtherScriptInclude();
                writer.WriteBeginDiv();
                writer.WriteIdAttribute(this.ID);
                this.InvokeBody(writer);
                writer.WriteEndTag();
                // Assumes the context's root tag is a PageTag. Keys already present on the root
                // are overwritten by the page part's values.
                PageTag p = ((PageTag)(this.context.RootTag));
                foreach (string key in this.cssLinks) {
                    p.RegisterCssLink(key, this.cssLinks[key]);
                }
                foreach (string key in this.scriptIncludes) {
                    p.RegisterScriptInclude(key, this.scriptIncludes[key]);
                }
                if ((this.styleBlocks != null)) {
                    foreach (string styleBlock in this.styleBlocks) {
                        p.AddStyleBlock(styleBlock);
                    }
                }
                // This init script is not emitted here. It is built in non-async form and appended
                // to the root page, which places it inside its own init function ahead of its own
                // init code. The root also records this ID so its form adopts this page as a
                // child. When DoPrepareInitScript writes nothing, the part is not recorded.
                StringBuilder sb = new StringBuilder();
                this.DoPrepareInitScript(sb, false);
                if ((sb.Length > 0)) {
                    this.ScriptAppendLine(sb);
                    p.AddPagePartInitScript(sb.ToString());
                    p.AddPagePart(this.ID);
                }
            }

            /// <summary>
            /// The body renders into a buffer first, because it registers the links, metas and
            /// style blocks that belong in the head, and the head is written before the body.
            /// </summary>
            private void DoRenderPage(HtmlTextWriter writer) {
                string galbeniaPath = this.GalbeniaWebResourceRootPath;
                string rootPath = galbeniaPath;
                string skinPath = (rootPath + this.SkinBasePath);
                SkinInfo skinInfo;
                // When ThemeManager knows the skin, the root becomes the skin assembly's resource
                // root (empty outside the web) and the skin path comes from SkinInfo. Otherwise
                // the path is the Galbenia.Web root plus "skins/<name>/".
                if (ThemeManager.TryGetSkin(this.SkinName, out skinInfo)) {
                    rootPath = 
                            (this.context.IsWeb ? 
                                PageInfo.GetAssemblyWebResourceRootPath(skinInfo.Assembly.GetName().Name, true) 
                                : string.Empty);
                    skinPath = (rootPath 
                                + skinInfo.SkinPath);
                }
                // Uses the fixed key "__skin", so only one skin stylesheet is ever listed.
                this.RegisterCssLink("__skin", (skinPath + "skin.css"));
                IList<string> additionalCssList = GalbeniaWebSection.ApplicationSettings.AdditionalCssList;
                if ((additionalCssList != null)) {
                    foreach (string url in additionalCssList) {
                        // Paths starting with "~/" are converted as application URLs; any other
                        // entry is resolved as a web resource of the configured pages assembly.
                        // The path also serves as the key, so duplicate entries collapse into one.
                        string path = 
                                ((url.StartsWith("~/") ? 
                                    this.context.ConvertUrl(url) 
                                    : Page.GetWebResourceUrl(GalbeniaWebSection.ApplicationSettings.PagesAssembly, url)));
                        this.RegisterCssLink(path);
                    }
                }
                this.RegisterScriptInclude("__skin", (skinPath + "skin.js"));
                this.RegisterGalbeniaScripts();
                if (GalbeniaWebSection.ApplicationSettings.IsWebUnitAssembly) {
                    this.RegisterScriptResourceInclude("Galbenia.WebUnit", "js/assert.js");
                }
                StringBuilder script = new StringBuilder(65536);
                HtmlTextWriter w = new HtmlTextWriter(script, writer.Indenting);
                w.WriteBeginBody();
                w.WriteClassAttribute(this.cssClass);
                w.WriteStyleAttribute(this.style.Value);
                this.InvokeBody(w);
                // Runs after InvokeBody, so this includes are listed after whatever the body
                // registered first.
                this.CheckRegisterOtherScriptInclude();
                // Unsupported browsers get no script includes at all; DoRenderScript gives them
                // only an alert.
                if (this.isSupportedBrowser) {
                    for (int i = 0; (i < this.scriptIncludes.Count); i++) {
                        w.WriteScriptInclude(this.scriptIncludes[i]);
                    }
                }
                // A script element is written only when there are init scripts, page-part scripts
                // or raw script blocks.
                if (((this.initScripts.Count > 0) 
                            || ((this.pagePartInitScripts != null) 
                                || (this.scriptBlocks != null)))) {
                    this.DoRenderScript(w, galbeniaPath, this.SkinName, skinPath);
                }
                w.WriteEndTag();
                writer.WriteBeginHtml();
                writer.WriteBeginHead();
                writer.WriteTitle(this.title);
                writer.WriteContentType(this.charset);
                if ((this.metas != null)) {
                    foreach (string key in this.metas.Keys) {
                        writer.WriteBeginTag("meta");
                        writer.WriteAttribute("name", key);
                        writer.WriteAttribute("content", this.metas[key]);
                        writer.WriteEndTag();
                    }
                }
                for (int i = 0; i < this.cssLinks.Count; i++) {
                    writer.WriteCssLink(this.cssLinks[i]);
                }
                // On a browser that is neither IE nor Safari this yields "html, body {height:
                // 100%; overflow: auto;}" plus a body rule with zero padding and margin. IE omits
                // the height part and Safari omits the overflow part. It is added after the body
                // has rendered but before the style element is written, so it is included.
                if (this.fullWindow) {
                    string line1 = (this.context.Browser.IsIE ? null : "height: 100%; ");
                    string line2 = ((this.context.Browser.IsSafari ? null : "overflow: auto;"));
                    this.AddStyleBlock((
                            "html, body {" 
                                + (line1 + (line2 + "}\r\nbody {padding: 0px; margin: 0px;}"))));
                }
                if (this.context.Browser.IsChrome) {
                    this.AddStyleBlock("td {text-indent: -1px;}");
                    this.AddStyleBlock(".Menu TBODY .MenuItem[disabled] .MenuCaption {color: #a0a0a0;}");
                }
                if (((this.styleBlocks != null) 
                            && (this.styleBlocks.Count > 0))) {
                    writer.WriteBeginStyle();
                    for (int i = 0; i < this.styleBlocks.Count; i++) {
                        writer.WriteText(this.styleBlocks[i]);
                    }
                    writer.WriteEndTag();
                }
                writer.WriteEndTag();
                // The buffered body, including its script element, follows the closed head.
                writer.Write(script.ToString());
                writer.WriteEndHtml();
            }

            /// <summary>
            /// Builds the async response as a series of DoPrepareDeltaBlock entries in this order:
            /// pageId, pageTitle, hAlign, html, styleBlock, each scriptInclude, scriptBlock and
            /// activeControl. The hAlign block is appended after the body renders but before the
            /// html block is added.
            /// </summary>
            private void DoRenderDelta(HtmlTextWriter writer) {
                this.CheckRegisterOtherScriptInclude();
                StringBuilder page = new StringBuilder();
                PageTag.DoPrepareDeltaBlock(page, "pageId", this.ID);
                if (!string.IsNullOrEmpty(this.title)) {
                    PageTag.DoPrepareDeltaBlock(page, "pageTitle", this.title);
                }
                StringBuilder pageHTML = new StringBuilder(65536);
                HtmlTextWriter w = new HtmlTextWriter(pageHTML, writer.Indenting);
                // A Top alignment uses a plain div. Any other value wraps the body in a
                // single-cell table 100% high with the cell's vertical alignment set. The two
                // extra end tags close the td and tr, and the shared final end tag closes the
                // table or div.
                bool isVAlignNotTop = (this.vAlign != VAlign.Top);
                if (!isVAlignNotTop) {
                    w.WriteBeginDiv();
                }
                else {
                    w.WriteBeginTable();
                    w.WriteTableAttribute();
                    w.WriteHeightAttribute("100%");
                    w.WriteBeginTr();
                    w.WriteBeginTd();
                    w.WriteVAlignAttribute(this.vAlign);
                }
                this.InvokeBody(w);
                if (this.hAlign != HAlign.Left) {
                    // Sent as the enum's integer value, and only when it is not Left.
                    PageTag.DoPrepareDeltaBlock(page, "hAlign", ((int)(this.hAlign)).ToString());
                }
                if (isVAlignNotTop) {
                    w.WriteEndTag();
                    w.WriteEndTag();
                }
                w.WriteEndTag();
                PageTag.DoPrepareDeltaBlock(page, "html", pageHTML.ToString());
                if (((this.styleBlocks != null) 
                            && (this.styleBlocks.Count > 0))) {
                    PageTag.DoPrepareDeltaBlock(page, "styleBlock", this.GetStyleBlocks());
                }
                // Unlike the full page, every include is sent regardless of the browser check.
                for (int i = 0; i < this.scriptIncludes.Count; i++) {
                    PageTag.DoPrepareDeltaBlock(page, "scriptInclude", this.scriptIncludes[i]);
                }
                if (((this.initScripts.Count > 0) 
                            || ((this.pagePartInitScripts != null) 
                                || (this.scriptBlocks != null)))) {
                    // With isAsync true, the script has no globals and no
                    // Sys.Application.initialize, so the path arguments are not used.
                    PageTag.DoPrepareDeltaBlock(page, "scriptBlock", this.DoPrepareScript(true, null, null, ""));
                }
                if (!string.IsNullOrEmpty(this.activeControl)) {
                    PageTag.DoPrepareDeltaBlock(page, "activeControl", this.activeControl);
                }
                writer.Write(page.ToString());
            }

            /// <summary>
            /// Joins the style blocks with line breaks and prefixes every url(" with the resource
            /// base plus the folder of the page's script path. For example, with a base of "/r/"
            /// and ScriptPath "app/orders/edit.js", url("img/a.png") becomes
            /// url("/r/app/orders/img/a.png"). When the path has no slash, or only a leading one,
            /// just the base is used. Only the double-quoted url(" form is rewritten.
            /// </summary>
            private string GetStyleBlocks() {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < this.styleBlocks.Count; i++) {
                    sb.AppendLine(this.styleBlocks[i]);
                }
                string script = sb.ToString();
                string scriptPath = this.context.PageInfo.ScriptPath;
                int idx = scriptPath.LastIndexOf('/');
                string scriptBasePath = this.GetWebResourceBasePath();
                if ((idx > 0)) {
                    scriptBasePath = (scriptBasePath + scriptPath.Substring(0, (idx + 1)));
                }
                script = script.Replace("url(\"", ("url(\"" + scriptBasePath));
                return script;
            }

            /// <summary>
            /// Lets other code write a redirect entry in the same delta format.
            /// </summary>
            internal static void PrepareAsyncPageRedirectBlock(StringBuilder output, string content) {
                PageTag.DoPrepareDeltaBlock(output, "redirect", content);
            }

            /// <summary>
            /// Lets other code write an error entry in the same delta format.
            /// </summary>
            internal static void PrepareAsyncPageErrorBlock(StringBuilder output, string content) {
                PageTag.DoPrepareDeltaBlock(output, "error", content);
            }

            /// <summary>
            /// Writes "&lt;length&gt;|&lt;type&gt;|&lt;content&gt;|". For example, type "pageId"
            /// with content "ab12" gives "4|pageId|ab12|". The length counts UTF-16 characters in
            /// invariant culture, so a reader can take exactly that many characters even when the
            /// content contains '|'. Null content is written as "0|type||".
            /// </summary>
            private static void DoPrepareDeltaBlock(StringBuilder output, string type, string content) {
                if ((content == null)) {
                    content = string.Empty;
                }
                output.Append(content.Length.ToString(CultureInfo.InvariantCulture)).Append(PageTag.LengthEncodeDelimiter);
                output.Append(type).Append(PageTag.LengthEncodeDelimiter);
                output.Append(content).Append(PageTag.LengthEncodeDelimiter);
            }

            public bool IsAsyncRequest {
                get {
                    return this.context.IsAsyncRequest;
                }
            }

            /// <summary>
            /// Resource root of the Galbenia.Web assembly, or empty outside the web so that paths
            /// stay relative.
            /// </summary>
            private string GalbeniaWebResourceRootPath {
                get {
                    return 
                            (this.context.IsWeb ? 
                                PageInfo.GetAssemblyWebResourceRootPath("Galbenia.Web", true) 
                                : string.Empty);
                }
            }

            /// <summary>
            /// Its only caller runs when IsWeb is false, where this returns empty, so the script
            /// path is registered exactly as given.
            /// </summary>
            private string GalbeniaScriptResourceRootPath {
                get {
                    return 
                            (this.context.IsWeb ? 
                                PageInfo.GetAssemblyWebResourceRootPath("Galbenia.Web", false)
                                : string.Empty);
                }
            }

            /// <summary>
            /// Appending the null result to a StringBuilder adds nothing, so the non-debug output
            /// has no indentation.
            /// </summary>
            private string GetIdent() {
                if (this.isDebuggingOutput) {
                    return new string(' ', 4);
                }
                else {
                    return null;
                }
            }

            /// <summary>
            /// Wraps the prepared script in a script element. An unsupported browser receives only
            /// a fixed alert message instead.
            /// </summary>
            private void DoRenderScript(HtmlTextWriter writer, string rootPath, string skinName, string skinPath = null) {
                writer.WriteBeginScript();
                if (this.isSupportedBrowser) {
                    writer.Write(this.DoPrepareScript(false, rootPath, skinName, skinPath));
                }
                else {
                    writer.Write("alert(\'当前浏览器的版本低于6.0，请升级到更高版本后再使用本系统\');");
                }
                writer.WriteEndTag();
            }

            /// <summary>
            /// Raw blocks are concatenated with no separator between them; one optional line break
            /// follows the last block.
            /// </summary>
            private void DoPrepareGspxScriptBlock(StringBuilder script) {
                if (((this.scriptBlocks != null) 
                            && (this.scriptBlocks.Count > 0))) {
                    for (int i = 0; (i < this.scriptBlocks.Count); i++) {
                        script.Append(this.scriptBlocks[i]);
                    }
                    this.ScriptAppendLine(script);
                }
            }

            private void ScriptAppendLine(StringBuilder script) {
                if (this.isDebuggingOutput) {
                    script.AppendLine();
                }
            }

            /// <summary>
            /// For example, an InternalID of "h1" with no ConfigID gives "h1_0". This is the key
            /// FormConfig.LoadData looks up.
            /// </summary>
            internal string ConfigGUID {
                get {
                    return string.Format("{0}_{1}", this.InternalID, this.ConfigID);
                }
            }

            /// <summary>
            /// Emits the statements that set up the client form. Init scripts come after the form
            /// and action variables so they can use both, and action.initialize comes last, after
            /// everything has been configured. The method returns without writing anything when
            /// there are neither init scripts nor page parts, which is why DoRenderPagePart checks
            /// the builder's length.
            /// </summary>
            private void DoPrepareInitScript(StringBuilder script, bool isAsync) {
                if (((this.initScripts.Count == 0) 
                            && (this.pagePartIDs == null))) {
                    return;
                }
                string ident = this.GetIdent();
                script.Append(ident).Append("var form = Sys.Application.getForm(\"").Append(this.ID).Append("\", ").Append((isAsync? "true":"false")).Append(");");
                this.ScriptAppendLine(script);
                if ((this.actionId != null)) {
                    script.Append(ident).Append("var action = $createAction(\"").Append(this.actionTypeName).Append("\", \"").Append(this.actionId).Append("\", form);");
                    this.ScriptAppendLine(script);
                }
                for (int i = 0; (i < this.initScripts.Count); i++) {
                    script.Append(ident).Append(this.initScripts[i]);
                    this.ScriptAppendLine(script);
                }
                // The internalId and configId statements have no ScriptAppendLine, so in debug
                // output they share a line with the next statement.
                script.Append(ident).Append("if (form.set_internalId) { form.set_internalId(\"").Append(this.InternalID).Append("\"); }");
                if ((this.ConfigID != 0)) {
                    script.Append(ident).Append("form.set_configId(").Append(this.ConfigID).Append(");");
                }
                script.Append(ident).Append("form.set_rootUrl(\"").Append((Galbenia.Web.Common.WebUtils.AppRootPath + this.context.PageInfo.RootPath)).Append("\");");
                this.ScriptAppendLine(script);
                script.Append(ident).Append("form.set_baseUrl(\"").Append(this.context.PageInfo.BaseUrl).Append("\");");
                this.ScriptAppendLine(script);
                if (isAsync) {
                    script.Append(ident).Append("form.set_scriptPath(\"").Append(this.context.PageInfo.ScriptPath).Append("\");");
                    this.ScriptAppendLine(script);
                }
                // Config data is serialized only when a record exists for ConfigGUID.
                IHashObject formConfig = FormConfig.LoadData(this.ConfigGUID);
                if (formConfig != null) {
                    script.Append(ident).Append("form.set_configData(").Append(this.Serializer.Serialize(formConfig)).Append(");");
                }
                if ((this.context.Request != null)) {
                    NameValueCollection pars = this.context.Request.QueryString;
                    // NameValueCollection reports a parameter with no '=' (such as "?flag") under
                    // a null key, so null and empty keys are skipped. A repeated key yields its
                    // values joined by commas.
                    if (pars.Count > 0) {
                        IDictionary<string, object> pairs = new Dictionary<string, object>();
                        foreach (string par in pars.Keys) {
                            if (!string.IsNullOrEmpty(par)) {
                                pairs.Add(par, pars[par]);
                            }
                        }
                        script.Append(ident).Append("form.set_params(").Append(this.Serializer.Serialize(pairs)).Append(");");
                        this.ScriptAppendLine(script);
                    }
                }
                // Passes the controller's static instance expression when the page has a web
                // service; otherwise the null appends nothing and the call is "form.doInit();".
                script.Append(ident).Append("form.doInit(").Append((this.context.PageInfo.HasWebService ? (this.context.PageInfo.ControllerName + "._staticInstance") : null)).Append(");");
                this.ScriptAppendLine(script);
                if ((this.dataSource != null)) {
                    // The data source's type becomes the form-level validation node. The
                    // serialized JSON is embedded in a single-quoted string with its backslashes
                    // doubled, so the escapes survive the string literal.
                    this.validationTypes.Add(string.Empty, this.dataSource.GetType());
                    script.Append(ident).Append("form.dataBind(").Append("\'").Append(this.Serializer.Serialize(this.dataSource).Replace("\\", "\\\\")).Append("\');");
                    this.ScriptAppendLine(script);
                }
                string validationRuleScript;
                // Registered types always use the set form, and their key is the node name as
                // stored.
                foreach (KeyValuePair<string, System.Type> pair in this.validationTypes) {
                    if (ValidationManager.RenderScript(pair.Value, out validationRuleScript, this.serializer)) {
                        this.DoAppendValidationScript(script, ident, true, pair.Key, validationRuleScript);
                    }
                }
                // A Type value sets a node named by the key's client ID. A ValidationRule sets the
                // form-level node when the key is empty, and otherwise adds a node under the raw
                // key.
                foreach (KeyValuePair<string, object> pair in this.context.ValidationRules) {
                    string key = pair.Key;
                    object value = pair.Value;
                    if (typeof(System.Type).IsInstanceOfType(value)) {
                        if (ValidationManager.RenderScript(((System.Type)(value)), out validationRuleScript, this.serializer)) {
                            this.DoAppendValidationScript(script, ident, true, this.GetControlClientID(key), validationRuleScript);
                        }
                    }
                    else {
                        if (ValidationManager.RenderScriptFromRule(key, ((ValidationRule)(value)), out validationRuleScript, this.serializer)) {
                            this.DoAppendValidationScript(script, ident, string.IsNullOrEmpty(key), key, validationRuleScript);
                        }
                    }
                }
                // Handlers go through GetScriptEvent, so bare method names bind to the page
                // action.
                this.AddFormEvent(script, ident, "close", this.onClose);
                this.AddFormEvent(script, ident, "change", this.onChange);
                this.AddFormEvent(script, ident, "loaded", this.onLoaded);
                if (!string.IsNullOrEmpty(this.closeButton)) {
                    script.Append(ident).Append("form.set_closeButton(").Append(this.Serializer.Serialize(this.closeButton)).Append(");");
                    this.ScriptAppendLine(script);
                }
                // Tells the form which page-part forms to adopt, as a JSON array of their IDs.
                if ((this.pagePartIDs != null)) {
                    script.Append(ident).Append("form._addChilds(").Append(this.Serializer.Serialize(this.pagePartIDs)).Append(");");
                    this.ScriptAppendLine(script);
                }
                if ((this.actionId != null)) {
                    script.Append(ident).Append("action.initialize();");
                    this.ScriptAppendLine(script);
                }
            }

            /// <summary>
            /// For example, name "close" and value "onClose" on a page with an action give
            /// form.add_close($createDelegate($ab12$__action,"onClose"), true);. An empty value
            /// writes nothing.
            /// </summary>
            private void AddFormEvent(StringBuilder script, string ident, string name, string value) {
                if (!string.IsNullOrEmpty(value)) {
                    script.Append(ident).Append(("form.add_" 
                                        + (name + ("(" 
                                            + (this.GetScriptEvent(value) + ", true);")))));
                    this.ScriptAppendLine(script);
                }
            }

            /// <summary>
            /// Passes a null path, so the result is whatever PageInfo returns as the base.
            /// </summary>
            private string GetWebResourceBasePath() {
                return this.GetWebResourceUrl(null);
            }

            /// <summary>
            /// Raw script blocks always come first, even when there is no init code. If init
            /// scripts or page-part scripts exist, a full page then adds its globals and
            /// Sys.Application.initialize, followed in both modes by an add_init function holding
            /// the page-part scripts and then this page's own init.
            /// </summary>
            private string DoPrepareScript(bool isAsync, string rootPath, string skinName, string skinPath = "") {
                StringBuilder script = new StringBuilder();
                this.DoPrepareGspxScriptBlock(script);
                if (((this.initScripts.Count > 0) 
                            || (this.pagePartInitScripts != null))) {
                    if (!isAsync) {
                        if (GalbeniaWebSection.ApplicationSettings.IsWebUnitAssembly) {
                            script.Append("var __testing = true;");
                            this.ScriptAppendLine(script);
                        }
                        script.Append("var __skinBaseURI = \"").Append(rootPath).Append("skins/\";");
                        this.ScriptAppendLine(script);
                        script.Append("var __skinName = \"").Append(skinName).Append("\";");
                        this.ScriptAppendLine(script);
                        script.Append("var __skinPath = \"").Append(skinPath).Append("\";");
                        this.ScriptAppendLine(script);
                        script.Append("var __rootURI = \"").Append(Galbenia.Web.Common.WebUtils.AppRootPath).Append("\";");
                        this.ScriptAppendLine(script);
                        System.Collections.Generic.IDictionary<string, object> settings = 
                                Settings.ClientSettings.Clone();
                        if (Settings.DisableErrorAlert) {
                            settings["disableErrorAlert"] = true;
                        }
                        settings["resourceBaseURI"] = this.GetWebResourceBasePath();
                        script.Append("Sys.Application.initialize(").Append(this.Serializer.Serialize(settings)).Append(");");
                        this.ScriptAppendLine(script);
                    }
                    // With ID "ab12", this opens "Sys.Application.add_init(function $ab12$__init()
                    // {".
                    script.Append("Sys.Application.add_init(function $").Append(this.ID).Append("$__init() {");
                    this.ScriptAppendLine(script);
                    string ident = this.GetIdent();
                    if (!isAsync) {
                        script.Append(ident).Append("Sys.Application.set_scriptPath(\"").Append(this.context.PageInfo.ScriptPath).Append("\");");
                        this.ScriptAppendLine(script);
                        this.ScriptAppendLine(script);
                    }
                    // A null value appends nothing; the page parts' init code runs before this
                    // page's own.
                    script.Append(this.pagePartInitScripts);
                    this.DoPrepareInitScript(script, isAsync);
                    if (!isAsync) {
                        this.ScriptAppendLine(script);
                        // Focus is set only when the page has no page parts. With no active
                        // control, the call is "form.focusActiveControl();".
                        if ((this.pagePartInitScripts == null)) {
                            script.Append(ident).Append("form.focusActiveControl(");
                            if (!string.IsNullOrEmpty(this.activeControl)) {
                                script.Append("\"").Append(this.activeControl).Append("\"");
                            }
                            script.Append(");");
                            this.ScriptAppendLine(script);
                        }
                        // The monitor window opens at most once per session; the "__HasSqlMonitor"
                        // session flag suppresses later opens.
                        if (InternalUtils.IsDebuggingSql(this.context.HttpContext)) {
                            HttpSessionState session = this.context.HttpContext.Session;
                            if ((session["__HasSqlMonitor"] == null)) {
                                session["__HasSqlMonitor"] = true;
                                script.Append(ident).AppendFormat("window.open(\'{0}_Sys/Admin/SqlMonitor.gspx\', \'__SqlMonitor\');", Galbenia.Web.Common.WebUtils.AppRootPath);
                                this.ScriptAppendLine(script);
                                script.Append(ident).Append("window.focus();");
                                this.ScriptAppendLine(script);
                            }
                        }
                    }
                    script.Append("});");
                    this.ScriptAppendLine(script);
                }
                return script.ToString();
            }

            /// <summary>
            /// For example, isSet true with an empty name gives form.setValidationNode("",
            /// &lt;rules&gt;);; false uses addValidationNode.
            /// </summary>
            private void DoAppendValidationScript(StringBuilder script, string ident, bool isSet, string name, string validationScript) {
                script.Append(ident).Append("form.").Append((isSet ? "set" : "add")).Append(("ValidationNode(\"" 
                                    + (name + ("\", " 
                                        + (validationScript + ");")))));
                this.ScriptAppendLine(script);
            }

            /// <summary>
            /// The URL doubles as the key, so registering the same URL twice keeps one link.
            /// </summary>
            public void RegisterCssLink(string url) {
                this.RegisterCssLink(url, url);
            }

            public void RegisterCssLink(string key, string url) {
                this.cssLinks[key] = url;
            }

            /// <summary>
            /// The source doubles as the key, so registering the same script twice keeps one
            /// include.
            /// </summary>
            public void RegisterScriptInclude(string src) {
                this.RegisterScriptInclude(src, src);
            }

            public void RegisterScriptInclude(string key, string src) {
                this.scriptIncludes[key] = src;
            }

            /// <summary>
            /// For example, an AppRootPath of "/app/", assembly "AsmA" and type "Ns.Svc" give
            /// "/app/AsmA/Ns.Svc.ajax/js".
            /// </summary>
            public void RegiserWebServiceScriptInclude(string assemblyName, string typeName) {
                this.RegisterScriptInclude((Galbenia.Web.Common.WebUtils.AppRootPath 
                                + (assemblyName + ("/" 
                                    + (typeName + ".ajax/js")))));
            }

            /// <summary>
            /// Insertion order is output order, so galbenia.js is always listed before controls.js.
            /// </summary>
            private void RegisterGalbeniaScripts() {
                this.RegisterGalbeniaScriptResourceInclude("js/galbenia.js");
                this.RegisterGalbeniaScriptResourceInclude("js/controls.js");
            }

            /// <summary>
            /// Called from every render path after the body or before it. Pages with both a
            /// controller and a web service get a versioned include under the key "__&lt;ID&gt;".
            /// Each action script path is registered through its mapped assembly when PathMap
            /// resolves it, and otherwise as a page script resource. The TestJs query value is read
            /// only when the page has action script paths, and each of its entries is registered
            /// from the root assembly.
            /// </summary>
            private void CheckRegisterOtherScriptInclude() {
                if ((this.context.PageInfo.HasController 
                            && this.context.PageInfo.HasWebService)) {
                    this.RegisterScriptInclude(("__" + this.ID),
                                    (this.context.PageInfo.WebMethodBasePath + "/js?v=" + ResourceHandler.GetAssemblyVersionTag(this.context.PageInfo.AssemblyName)));
                }
                if (this.actionScriptPaths != null) {
                    string[] array = this.actionScriptPaths;
                    foreach (string path in array) {
                        string resolvedPath;
                        string assemblyName;
                        if (!ParseActionScriptPath(path, out resolvedPath, out assemblyName)) {
                            this.RegisterScriptResourceInclude(path);
                        }
                        else {
                            this.RegisterScriptResourceInclude(assemblyName, resolvedPath);
                        }
                    }
                    if (this.context.Request != null) {
                        string testJs = this.context.Request.QueryString["TestJs"];
                        if ((string.IsNullOrEmpty(testJs) == false)) {
                            string[] testPaths = ParseTestJs(testJs);
                            if ((testPaths != null)) {
                                array = testPaths;
                                foreach (string path in array) {
                                    this.RegisterScriptResourceInclude(PageInfo.RootAssemblyName, path);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// For example, if PathMap maps "lib" to "AsmA", then "lib/js/x.js" gives newPath
            /// "js/x.js", assembly "AsmA" and true. With no slash, a leading slash, no map or an
            /// unmapped root, it returns false with newPath unchanged and a null assembly.
            /// </summary>
            private static bool ParseActionScriptPath(string path, out string newPath, out string assemblyName) {
                newPath = path;
                assemblyName = null;
                Hashtable pathMap = GalbeniaWebSection.ApplicationSettings.PathMap;
                if ((pathMap != null)) {
                    int slashPos = path.IndexOf('/');
                    if ((slashPos > 0)) {
                        string rootName = newPath.Substring(0, slashPos);
                        assemblyName = ((string)(pathMap[rootName]));
                        if ((string.IsNullOrEmpty(assemblyName) == false)) {
                            newPath = newPath.Substring((slashPos + 1));
                            return true;
                        }
                    }
                }
                return false;
            }

            public string GetWebResourceUrl(string path) {
                return this.context.PageInfo.GetWebResourceUrl(path);
            }

            public string GetGalbeniaWebResourceUrl(string path) {
                return this.GalbeniaWebResourceRootPath + path;
            }

            /// <summary>
            /// Resolves against the Galbenia.Web resource root plus "skins/&lt;current skin&gt;/".
            /// </summary>
            public string GetSkinResourceUrl(string path) {
                return this.GetGalbeniaWebResourceUrl(this.SkinBasePath + path);
            }

            /// <summary>
            /// A null skinName falls back to the current skin.
            /// </summary>
            internal string GetSkinResourceUrl(string skinName, string path) {
                return this.GetGalbeniaWebResourceUrl((((skinName != null) ? 
                                    this.GetSkinBasePath(skinName)
                                    : this.SkinBasePath)) + path);
            }

            public void RegisterScriptResourceInclude(string path) {
                this.RegisterScriptInclude(this.context.PageInfo.GetScriptResourceUrl(path));
            }

            public void RegisterScriptResourceInclude(string assemblyName, string path) {
                this.RegisterScriptResourceInclude(assemblyName, path, true);
            }

            /// <summary>
            /// Registers the resolved URL as both key and source, so the same assembly path with
            /// the same tag setting is listed once.
            /// </summary>
            public void RegisterScriptResourceInclude(string assemblyName, string path, bool useVersionTag) {
                this.RegisterScriptInclude(this.context.PageInfo.GetAssemblyScriptResourceUrl(assemblyName, path, useVersionTag));
            }

            /// <summary>
            /// In the web, only the three core files receive a version tag; other Galbenia.Web
            /// scripts are requested without one.
            /// </summary>
            internal void RegisterGalbeniaScriptResourceInclude(string path) {
                if (this.context.IsWeb) {
                    bool useVersionTag = (((path.EndsWith("js/galbenia.js") || path.EndsWith("js/controls.js")) || path.EndsWith("jsBin/galbenia.bin.js")));
                    this.RegisterScriptResourceInclude("Galbenia.Web", path, useVersionTag);
                }
                else {
                    this.RegisterScriptInclude(GalbeniaScriptResourceRootPath + path);
                }
            }

            /// <summary>
            /// The list stays null until the first block, and the render checks rely on that.
            /// </summary>
            internal void AddStyleBlock(string style) {
                if ((this.styleBlocks == null)) {
                    this.styleBlocks = new List<string>();
                }
                this.styleBlocks.Add(style);
            }

            internal void AddScriptBlock(string script) {
                if ((this.scriptBlocks == null)) {
                    this.scriptBlocks = new List<string>();
                }
                this.scriptBlocks.Add(script);
            }

            public void AddInitScript(string script) {
                this.initScripts.Add(script);
            }

            /// <summary>
            /// String concatenation treats a null field as empty, so the first script simply
            /// becomes the value; after that, the field is never null.
            /// </summary>
            internal void AddPagePartInitScript(string script) {
                this.pagePartInitScripts = (this.pagePartInitScripts + script);
            }

            private void AddPagePart(string id) {
                if ((this.pagePartIDs == null)) {
                    this.pagePartIDs = new List<string>();
                }
                // Each page part that contributed init script is recorded once per call, in render
                // order.
                this.pagePartIDs.Add(id);
            }
            
            public string Title {
                get {
                    return this.title;
                }
                set {
                    this.title = value;
                }
            }
            
            internal CssStyleCollection Style {
                get {
                    return this.style;
                }
            }
            
            public string Margin {
                get {
                    return this.style.Margin;
                }
                set {
                    this.style.Margin = value;
                }
            }
            
            public bool FullWindow {
                get {
                    return this.fullWindow;
                }
                set {
                    this.fullWindow = value;
                }
            }
            
            public string CssStyle {
                get {
                    return this.style.AdditionalValue;
                }
                set {
                    this.style.AdditionalValue = value;
                }
            }
            
            public string CssClass {
                get {
                    return this.cssClass;
                }
                set {
                    this.cssClass = value;
                }
            }
            
            /// <summary>
            /// A DataTable is reduced to an object built from its first row, a DataRow is converted
            /// to an object, and any other value, including null, is stored as is.
            /// </summary>
            public object DataSource {
                get {
                    return this.dataSource;
                }
                set {
                    if ((value is System.Data.DataTable)) {
                        this.dataSource = DbHelper.DataTableFirstRowToObject(((System.Data.DataTable)(value)));
                    }
                    else {
                        if ((value is System.Data.DataRow)) {
                            this.dataSource = DbHelper.DataRowToObject(((System.Data.DataRow)(value)));
                        }
                        else {
                            this.dataSource = value;
                        }
                    }
                }
            }
            
            public string ActionType {
                get {
                    return this.actionType;
                }
                set {
                    this.actionType = value;
                }
            }
            
            public string OnLoaded {
                get {
                    return this.onLoaded;
                }
                set {
                    this.onLoaded = value;
                }
            }
            
            public string OnClose {
                get {
                    return this.onClose;
                }
                set {
                    this.onClose = value;
                }
            }

            public string CloseButton {
                get {
                    return this.closeButton;
                }
                set {
                    this.closeButton = value;
                }
            }
            
            public string OnChange {
                get {
                    return this.onChange;
                }
                set {
                    this.onChange = value;
                }
            }
            
            public HAlign HAlign {
                get {
                    return this.hAlign;
                }
                set {
                    this.hAlign = value;
                }
            }
            
            public VAlign VAlign {
                get {
                    return this.vAlign;
                }
                set {
                    this.vAlign = value;
                }
            }
            
            public string ActiveControl {
                get {
                    return this.activeControl;
                }
                set {
                    this.activeControl = value;
                }
            }
            
            /// <summary>
            /// Created on first access, so the head writes meta tags only if something has touched
            /// this property.
            /// </summary>
            internal NameValueCollection Metas {
                get {
                    if ((this.metas == null)) {
                        this.metas = new NameValueCollection();
                    }
                    return this.metas;
                }
            }
            
            /// <summary>
            /// Created once on first use and then reused for every serialization on this page.
            /// </summary>
            public Galbenia.Web.Ajax.JavaScriptSerializer Serializer {
                get {
                    if ((this.serializer == null)) {
                        this.serializer = Galbenia.Web.Ajax.JavaScriptSerializer.CreateInstance();
                    }
                    return this.serializer;
                }
            }

            /// <summary>
            /// Computed once and cached. It is the hash of the controller name plus "?" and the
            /// request parameters, with RequestParams preferred; without them, the raw query string
            /// and form body are concatenated with no separator. For example, controller "Orders"
            /// with query "id=5" hashes "Orders?id=5", so the same page with other parameters gets
            /// another ID. Outside the web it is always "test".
            /// </summary>
            public string ID {
                get {
                    if ((this.id == null)) {
                        string urlQueryString = null;
                        if ((context.Request != null)) {
                            IDictionary<string, object> pairs = context.RequestParams;
                            if ((pairs != null)) {
                                urlQueryString = InternalUtils.DictionaryToQueryString(pairs);
                            }
                            else {
                                urlQueryString = (context.Request.QueryString.ToString() + context.Request.Form.ToString());
                            }
                            if (!string.IsNullOrEmpty(urlQueryString)) {
                                urlQueryString = ('?' + urlQueryString);
                            }
                        }
                        this.id = this.GetPageID((context.PageInfo.ControllerName + urlQueryString));
                    }
                    return this.id;
                }
            }
            
            /// <summary>
            /// Zero means no configuration; it also forms the second half of ConfigGUID.
            /// </summary>
            public int ConfigID {
                get {
                    return this.ck;
                }
                set {
                    this.ck = value;
                }
            }
            
            /// <summary>
            /// Depends only on the controller name, so unlike ID it is the same for every request
            /// to the page.
            /// </summary>
            internal string InternalID {
                get {
                    if ((this.internalId == null)) {
                        this.internalId = this.GetPageID(this.context.PageInfo.ControllerName);
                    }
                    return this.internalId;
                }
            }

            /// <summary>
            /// Both ID and InternalID go through this method, so outside the web they are both
            /// "test".
            /// </summary>
            private string GetPageID(string str) {
                return 
                    (this.context.IsWeb ? 
                        StringUtils.GetHashCode(str) 
                            : "test");
            }

            internal string GUID {
                get {
                    return this.InternalID;
                }
            }
            
            internal Dictionary<string, System.Type> ValidationTypes {
                get {
                    return this.validationTypes;
                }
            }

            /// <summary>
            /// Validates the ID, then rejects an ID already in use with a ScriptException. The
            /// message names the owner's location when it has one, and otherwise its type name; the
            /// first registration always wins.
            /// </summary>
            protected internal void AddControl(string id, ScriptControl control) {
                ValidateID(id);
                ScriptControl conflictId = ((ScriptControl)(this.controls[id]));
                if ((conflictId != null)) {
                    string confilictPosition = 
                            (conflictId.Location != null) ? 
                                conflictId.Location.ElementInfo :
                                conflictId.GetType().Name;
                    throw new ScriptException(string.Format("ID“{0}”已经被“{1}”使用", id, confilictPosition));
                }
                else {
                    this.controls[id] = control;
                }
            }

            /// <summary>
            /// A null or empty ID throws ArgumentNullException. The first character must pass
            /// IsValidIDFirstChar, and later ones may also be digits: "2abc" fails on '2', "a-b"
            /// fails on '-', and "a_2" passes.
            /// </summary>
            private static void ValidateID(string id) {
                if (string.IsNullOrEmpty(id)) {
                    throw new System.ArgumentNullException("id");
                }
                for (int i = 0; (i < id.Length); i++) {
                    char ch = id[i];
                    bool isValidChar = ((i == 0) ? IsValidIDFirstChar(ch) : IsValidIDChar(ch));
                    if (!isValidChar) {
                        throw new ScriptException(string.Format("ID“{0}”中不能包含字符“{1}”", id, ch));
                    }
                }
            }

            private static bool IsValidIDFirstChar(char ch) {
                return 
                    (((ch >= 'a') 
                            && (ch <= 'z')) 
                                || ((ch == '_') 
                                    || ((ch >= 'A') 
                                        && (ch <= 'Z'))) 
                                            || (ch >= '\u554A' 
                                                && ch <= '\u5EA7'));
            }

            private static bool IsValidIDChar(char ch) {
                return (IsValidIDFirstChar(ch) 
                            || (((ch >= '0') && (ch <= '9'))));
            }

            /// <summary>
            /// Application root followed by "_Sys/UI/".
            /// </summary>
            public static string SysUIRootPath {
                get {
                    return Galbenia.Web.Common.WebUtils.AppRootPath + "_Sys/UI/";
                }
            }
        }
    }
