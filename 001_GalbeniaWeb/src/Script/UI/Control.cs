/*
 * Base classes for page controls. A control renders in a fixed sequence: BeginRender opens the
 * element, Render writes attributes, EndRender closes it, then RegisterInitScript adds client
 * setup, and each subclass layer calls the base before adding its own output. ScriptControl
 * gathers client properties and event handlers into two dictionaries in InitScript and turns them
 * into a $create call registered with the page, or into a hash object. WebControl adds common
 * attributes and hands itself to layout groups, and the edit classes build an input element with
 * width rules and optional not-empty validation.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Galbenia.Web.Validation;
using Galbenia.Web.Ajax;
using Galbenia.Web.Validation.Validators;
using Galbenia.Web.Html;
using Galbenia.Web.Common;
using Galbenia.Web.Script.UI;
using System.Linq.Expressions;

namespace Galbenia.Web.Script.UI {
    public abstract class Control : Tag, ILocationAware {
        private bool visible = true;
        private Location location;
        private string id, dataField;
        private EventHandlerList serverEvents;

        public override void DoTag(HtmlTextWriter writer) {
            RenderTag(writer);
        }

        /// <summary>
        /// Markup is written before the client script is registered, so the element exists for the
        /// script that refers to it.
        /// </summary>
        public virtual void RenderTag(HtmlTextWriter writer) {
            RenderTagWithoutScript(writer);
            RegisterInitScript(writer);
        }

        public void RenderTagWithoutScript(HtmlTextWriter writer) {
            BeginRender(writer);
            Render(writer);
            EndRender(writer);
        }

        protected abstract void BeginRender(HtmlTextWriter writer);

        protected abstract void Render(HtmlTextWriter writer);

        protected abstract void EndRender(HtmlTextWriter writer);

        public abstract void RegisterInitScript(HtmlTextWriter writer);

        /// <summary>
        /// 返回控件所处的网页对象。
        /// </summary>
        public PageTag Page {
            // Prefers the tree root, then the context's root tag. Throws when neither is a
            // PageTag.
            get {
                if (Root is PageTag) {
                    return (PageTag)Root;
                }
                else if (context.RootTag is PageTag) {
                    return (PageTag)context.RootTag;
                }
                throw new InvalidOperationException("找不到 Page 标签");
            }
        }

        /// <summary>
        /// A non-empty explicit ID wins. Otherwise the data field is used with its dots turned into
        /// underscores, so "order.customer" gives "order_customer". Returns null when neither is
        /// set.
        /// </summary>
        protected virtual string GetID() {
            return !string.IsNullOrEmpty(id) ? id : (dataField != null ? dataField.Replace('.', '_') : null);
        }

        /// <summary>
        /// The raw assigned ID, without the data field fallback.
        /// </summary>
        internal string InternalID {
            get { return id; }
        }

        /// <summary>
        /// 获取该控件在容器中的 <code>ID</code>。
        /// 如果已指定 <code>ID</code> 值，则返回指定的值；否则，将 <code>DataField</code> 属性的值的
        /// 分隔符 '.' 转换成下划线 '_' 的值作为 <code>ID</code>。
        /// </summary>
        public virtual string ID {
            get { return GetID(); }
            set { id = value; }
        }

        public virtual bool Visible {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// 获取或设置该控件绑定的数据源表的字段名称。
        /// </summary>
        public string DataField {
            get { return dataField; }
            set { dataField = value; }
        }

        public Location Location {
            get { return location; }
        }

        /// <summary>
        /// Explicit implementation, so the location can only be assigned through ILocationAware.
        /// </summary>
        void ILocationAware.SetLocation(Location location) {
            this.location = location;
        }

        /// <summary>
        /// 使用指定的类型创建标签实例。
        /// </summary>
        /// <typeparam name="T">要创建的类型。</typeparam>
        /// <returns>创建的标签实例。</returns>
        public T CreateControl<T>() where T : Control, new() {
            // The new control shares Root and Context, so Page lookup works. Its Parent is not
            // set, so ancestor searches from it find nothing until Parent is assigned.
            T tag = new T();
            tag.Root = Root;
            tag.Context = Context;
            return tag;
        }

        /// <summary>
        /// 获取父容器对象。如果没找到或与指定类型 <code>T</code> 不匹配，则一般会抛出异常。
        /// </summary>
        /// <typeparam name="T">父容器的类型。</typeparam>
        /// <returns>类型为 <code>T</code> 的父容器对象。</returns>
        public T GetParent<T>() where T : Control {
            // Only the direct parent is checked, not further ancestors.
            if (parent == null || !(parent is T)) {
                throw new ScriptTagException(string.Format("请把 <{0}> 标签放到 <{1}> 标签内", GetType().Name, typeof(T).Name));
            }
            return (T)parent;
        }

        /// <summary>
        /// Created on first access. HasServerEvents tests for it without creating it.
        /// </summary>
        protected EventHandlerList ServerEvents {
            get {
                if (serverEvents == null) {
                    serverEvents = new EventHandlerList();
                }
                return serverEvents;
            }
        }

        protected bool HasServerEvents() {
            return serverEvents != null;
        }
    }

    public abstract class ScriptControl : Control {
        /// <summary>
        /// Name-to-value pairs serialized into the client create call. The events dictionary maps
        /// an event name to handler text that the page resolves through GetScriptEvent.
        /// </summary>
        protected Dictionary<string, object> properties = new Dictionary<string, object>();
        protected Dictionary<string, string> events = new Dictionary<string, string>();
        private string clientID;

        /// <summary>
        /// Joins the parts with a dot only when both are non-empty: "Sys.UI.Controls" and "Grid"
        /// give "Sys.UI.Controls.Grid". Otherwise returns null, which stops RegisterInitScript from
        /// emitting anything.
        /// </summary>
        public static string GetScriptTypeFullName(string scriptNamespace, string scriptTypeName) {
            return !(string.IsNullOrEmpty(scriptTypeName) || string.IsNullOrEmpty(scriptNamespace)) ? scriptNamespace + "." + scriptTypeName : null;
        }

        protected abstract void InitScript();

        protected virtual string GetScriptNamespace() {
            return "Sys.UI.Controls";
        }

        /// <summary>
        /// Null by default, so a control emits no client script unless a subclass names its script
        /// type.
        /// </summary>
        protected virtual string GetScriptTypeName() {
            return null;
        }

        /// <summary>
        /// With neither ID nor data field, asks the page for an ID built from the script type name
        /// with its first letter lowercased, so "Grid" becomes "grid". Storing the result through
        /// ID makes later calls return the same value. Without a type name, the ID stays unset.
        /// </summary>
        protected override string GetID() {
            string id = base.GetID();
            if (string.IsNullOrEmpty(id)) {
                string typeName = GetScriptTypeName();
                if (!string.IsNullOrEmpty(typeName)) {
                    id = Page.GetControlID(typeName.Substring(0, 1).ToLower() + typeName.Substring(1));
                    ID = id;
                }
            }
            return id;
        }

        /// <summary>
        /// Skips values equal to the default to keep the script short. Boxed numbers and booleans
        /// compare by value, so a tabIndex of -2 is omitted. defaultValue must not be null.
        /// </summary>
        protected void AddScriptProperty(string name, object value, object defaultValue) {
            if (!defaultValue.Equals(value)) {
                AddScriptProperty(name, value);
            }
        }

        /// <summary>
        /// Null and empty strings are skipped.
        /// </summary>
        protected void AddScriptProperty(string name, string value) {
            if (!string.IsNullOrEmpty(value)) {
                AddScriptProperty(name, (object)value);
            }
        }

        /// <summary>
        /// The indexer overwrites an earlier entry. This lets InitScript run more than once without
        /// a duplicate-key error, since both RegisterInitScript and GetCreateParams call it.
        /// </summary>
        protected void AddScriptProperty(string name, object value) {
            if (value != null) {
                properties[name] = value;
            }
        }

        protected void AddScriptEvent(string name, string value) {
            if (!string.IsNullOrEmpty(value)) {
                events[name] = value;
            }
        }

        /// <summary>
        /// Builds an object literal with unquoted keys and comma separators. For example, change
        /// and textChanged handlers give {change:h1,textChanged:h2}, where each h is the page's
        /// resolved handler text.
        /// </summary>
        private void InitEventScript(System.Text.StringBuilder init) {
            init.Append("{");
            bool first = true;
            foreach (KeyValuePair<string, string> pair in events) {
                if (first) {
                    first = false;
                }
                else {
                    init.Append(',');
                }
                string handler = Page.GetScriptEvent(pair.Value);
                init.Append(pair.Key).Append(':').Append(handler);
            }
            init.Append('}');
        }

        /// <summary>
        /// The three render steps write nothing here, so a plain script control adds no markup,
        /// only its init script.
        /// </summary>
        protected override void BeginRender(HtmlTextWriter writer) { }

        protected override void Render(HtmlTextWriter writer) { }

        protected override void EndRender(HtmlTextWriter writer) { }

        /// <summary>
        /// Skipped entirely when the script type name is null. Otherwise it registers the control
        /// with the page under id, fills the dictionaries, and appends $create(type, properties,
        /// "clientId", events, form). A missing element id or an empty event set is written as
        /// null.
        /// </summary>
        protected void RegisterInitScript(string id, string elementId) {
            string typeName = ScriptTypeFullName;
            if (typeName != null) {
                Page.AddControl(id, this);
                InitScript();
                StringBuilder init = new StringBuilder(80);
                init.Append("$create(")
                    .Append(typeName)
                    .Append(", ");
                Page.Serializer.Serialize(properties, init);
                init.Append(", ");
                if (elementId != null) {
                    init.Append("\"").Append(GetClientID(elementId)).Append('"');
                }
                else {
                    init.Append("null");
                }
                init.Append(", ");
                if (events.Count > 0) {
                    InitEventScript(init);
                }
                else {
                    init.Append("null");
                }
                init.Append(", form);");
                Page.AddInitScript(init.ToString());
            }
        }

        /// <summary>
        /// Gives the same type, properties and events as RegisterInitScript, but as a hash object
        /// and without registering with the page. Empty collections become null, and the type and
        /// handlers are wrapped in RawText.
        /// </summary>
        internal IHashObject GetCreateParams() {
            // 获取创建控件的详细参数
            InitScript();
            string typeName = ScriptTypeFullName;
            IHashObject param = new HashObject();
            param["type"] = (typeName != null) ? new RawText(typeName) : null;
            param["properties"] = properties.Count > 0 ? properties : null;
            IHashObject events = new HashObject();
            foreach (KeyValuePair<string, string> pair in this.events) {
                string handler = Page.GetScriptEvent(pair.Value);
                events.Add(pair.Key, new RawText(handler));
            }
            param["events"] = events.Count > 0 ? events : null;
            return param;
        }

        internal Dictionary<string, object> Properties {
            get { return properties; }
        }

        internal IDictionary<string, string> Events {
            get { return events; }
        }

        protected string GetClientID(string id) {
            return Page.GetControlClientID(id);
        }

        internal void SetClientID(string value) {
            clientID = value;
        }

        /// <summary>
        /// Computed from ID on first read and cached, so changing ID afterwards does not change it.
        /// SetClientID replaces the cached value.
        /// </summary>
        public virtual string ClientID {
            get {
                if (clientID == null) {
                    clientID = GetClientID(ID);
                }
                return clientID;
            }
        }

        public string ScriptTypeFullName {
            get { return GetScriptTypeFullName(GetScriptNamespace(), GetScriptTypeName()); }
        }
    }

    public class WebControl : ScriptControl, IWebControl {
        private bool enabled = true;
        /// <summary>
        /// -2 is the default: it is not sent to the client and counts as a tab stop. -1 means no
        /// tab stop.
        /// </summary>
        private int tabIndex = -2;
        private bool tabOnEnter = true;
        private CssStyleCollection style = new CssStyleCollection();
        private string additionalCssClass;
        private bool reportVisible = true;
        private bool showLabel = true;
        private string label;
        private string reportField;
        private char accessKey;
        private string hint;
        private object tag;
        private string onLabelClick;
        private string labelHint;
        protected bool supportsLayout = true;

        public WebControl() { }

        public override void DoTag(HtmlTextWriter writer) {
            // When the parent is a layout group and layout is supported, the control is handed to
            // the group with its label instead of rendering itself here.
            bool justRender = !(Parent is ILayoutGroup && supportsLayout);
            if (justRender) {
                base.DoTag(writer);
            }
            else {
                ((ILayoutGroup)Parent).AddItem(Label, this);
            }
        }

        /// <summary>
        /// 获取或设置显示在标签上的文本。
        /// </summary>
        public string Label {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// 获取或设置这个控件在报表上显示的文本。如果为空(null)，则默认为 <code>Label</code>。
        /// 如果要这个控件不在报表上显示，请把这个属性设为空串""。
        /// </summary>
        public string ReportField {
            get { return reportField; }
            set { reportField = value; }
        }

        /// <summary>
        /// 获取或设置值，指示该控件是否在报表上可见。
        /// </summary>
        public bool ReportVisible {
            get { return reportVisible; }
            set { reportVisible = value; }
        }

        /// <summary>
        /// 获取或设置值，指示该控件是否显示标签。
        /// </summary>
        public bool ShowLabel {
            get { return showLabel; }
            set { showLabel = value; }
        }

        /// <summary>
        /// The class attribute joins the subclass class name from GetCssClass with the user's
        /// CssClass.
        /// </summary>
        protected override void Render(HtmlTextWriter writer) {
            writer.WriteClassAttribute(HtmlUtils.JoinCssClass(GetCssClass(), additionalCssClass));
            writer.WriteIdAttribute(ClientID);
            writer.WriteEnabledAttribute(enabled);
            writer.WriteTabIndexAttribute(tabIndex);
            writer.WriteTitleAttribute(hint);
        }

        /// <summary>
        /// The style attribute is written last, after every layer's Render attributes.
        /// </summary>
        protected override void EndRender(HtmlTextWriter writer) {
            writer.WriteStyleAttribute(style.Value);
        }

        /// <summary>
        /// Without an ID, counting the data field fallback or a generated one, no script is
        /// registered. The same value serves as both page key and element id.
        /// </summary>
        public override void RegisterInitScript(HtmlTextWriter writer) {
            string controlID = this.ID;
            if (!string.IsNullOrEmpty(controlID)) {
                RegisterInitScript(controlID, controlID);
            }
        }

        protected virtual string GetCssClass() {
            return null;
        }

        /// <summary>
        /// Each value is sent only when it differs from its default. The access key is sent as the
        /// uppercase character code, so 'a' becomes 65, and the unset character 0 is omitted.
        /// </summary>
        protected override void InitScript() {
            AddScriptProperty("tag", tag);
            AddScriptProperty("accessKey", (int)char.ToUpper(accessKey), 0);
            AddScriptProperty("tabOnEnter", tabOnEnter, true);
            AddScriptProperty("tabIndex", tabIndex, -2);
            AddScriptProperty("enabled", enabled, true);
            AddScriptProperty("dataField", DataField);
            AddScriptProperty("label", Label);
            AddScriptProperty("reportField", ReportField);
            AddScriptProperty("reportVisible", reportVisible, true);
            AddScriptEvent("labelClick", onLabelClick);
        }

        /// <summary>
        /// Validation types are keyed by client ID, so the ID should be final before this is
        /// called.
        /// </summary>
        protected void AddValidationType(Type value) {
            Page.ValidationTypes.Add(this.ClientID, value);
        }

        /// <summary>
        /// 获取或设置包含有关 WebControl 的任意信息的对象。
        /// </summary>
        public object Tag {
            get { return tag; }
            set { tag = value; }
        }

        public virtual bool Enabled {
            get { return enabled; }
            set { enabled = value; }
        }

        public bool TabOnEnter {
            get { return tabOnEnter; }
            set { tabOnEnter = value; }
        }

        public int TabIndex {
            get { return tabIndex; }
            set { tabIndex = value; }
        }

        public bool TabStop {
            // True for any non-negative index or the default -2. Setting true restores -2 and
            // drops an explicit index such as 5; setting false stores -1.
            get { return tabIndex >= 0 || tabIndex == -2; }
            set { tabIndex = value ? -2 : -1; }
        }

        public CssStyleCollection Style {
            get { return style; }
        }

        public override bool Visible {
            get {
                return base.Visible;
            }
            set {
                // Sets the visibility both on the base flag and on Style.Visible.
                base.Visible = value;
                this.Style.Visible = value;
            }
        }

        public string Hint {
            get { return hint; }
            set { hint = value; }
        }

        /// <summary>
        /// 获取或设置该控件的文字颜色，格式为"#RRGGBB"(其中各字符为十六进制)，或者真实颜色的名称(如"red")。
        /// </summary>
        public string TextColor {
            get { return this.Style.Color; }
            set { this.Style.Color = value; }
        }

        public char AccessKey {
            get { return accessKey; }
            set { accessKey = value; }
        }

        public string CssClass {
            get {
                return additionalCssClass;
            }
            set {
                additionalCssClass = value;
            }
        }

        public string CssStyle {
            get { return style.AdditionalValue; }
            set { style.AdditionalValue = value; }
        }

        internal bool NeedClientScript {
            // Uses the raw ID, so a generated ID alone doesn't count. True when an explicit ID,
            // data field, report field or label click handler is set.
            get { return !string.IsNullOrEmpty(InternalID) || !string.IsNullOrEmpty(DataField) || !string.IsNullOrEmpty(ReportField) || !string.IsNullOrEmpty(OnLabelClick); }
        }

        /// <summary>
        /// 获取或设置标签被单击时执行的脚本函数或函数调用。
        /// </summary>
        public string OnLabelClick {
            get { return onLabelClick; }
            set { onLabelClick = value; }
        }

        /// <summary>
        /// 获取或设置标签上的提示文本。如果未指定提示文本，则显示 <code>Hint</code> 的值。
        /// </summary>
        public string LabelHint {
            get { return labelHint; }
            set { labelHint = value; }
        }
    }

    public abstract class CustomEdit : WebControl {
        private bool readOnly;
        private string text;
        private string nullDisplayText;
        private string onChange;
        private string onTextChanged;
        private string onDataBind;
        private bool allowTags;
        private bool required;
        /// <summary>
        /// Pixel unless WidthWithUnit receives text that isn't a plain integer, which switches it
        /// to Percent.
        /// </summary>
        protected CssLengthUnit widthUnit = CssLengthUnit.Pixel;
        protected CustomEdit() { }

        protected override string GetCssClass() {
            return "Edit";
        }

        protected override void Render(HtmlTextWriter writer) {
            base.Render(writer);
            writer.WriteReadOnlyAttribute(ReadOnly);
        }

        public override void RegisterInitScript(HtmlTextWriter writer) {
            base.RegisterInitScript(writer);
        }

        protected override void InitScript() {
            base.InitScript();
            AddScriptProperty("text", Text);
            AddScriptProperty("nullDisplayText", nullDisplayText);
            AddScriptEvent("change", onChange);
            AddScriptEvent("textChanged", onTextChanged);
            AddScriptEvent("dataBind", onDataBind);
            AddScriptProperty("allowTags", allowTags, false);
            // Required only takes effect together with a data field. It then registers a not-empty
            // rule for that field in the context.
            if (required && !string.IsNullOrEmpty(DataField)) {
                context.SetValidation(DataField, new NotEmptyAttribute());
            }
        }

        /// <summary>
        /// 获取或设置值，该值指示用户是否可编辑控件的内容。
        /// </summary>
        public virtual bool ReadOnly {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// 获取或设置编辑框的值。
        /// </summary>
        public string Text {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// 获取或设置编辑框的宽度（单位为像素）。
        /// </summary>
        public int Width {
            get {
                return this.Style.Width;
            }
            set {
                // Widths under 22 throw. The stored style width is reduced by AdjustWidth, so
                // setting 100 stores 96, and reading Width then returns 96.
                if (value < 22) {
                    throw new Exception("编辑框的宽度至少要有 " + 22);
                }
                this.Style.Width = AdjustWidth(value);
            }
        }

        public string WidthWithUnit {
            get {
                return this.Style.WidthWithUnit;
            }
            set {
                int width;
                // A plain integer string such as "100" goes through the same minimum and
                // adjustment as Width. Any other text, such as "50%", is stored unchanged and the
                // unit is set to Percent.
                if (int.TryParse(value, out width)) {
                    if (width < 22) {
                        throw new Exception("编辑框的宽度至少要有 " + 22);
                    }
                    this.Style.Width = AdjustWidth(width);
                }
                else {
                    this.Style.WidthWithUnit = value;
                    widthUnit = CssLengthUnit.Percent;
                }
            }
        }

        /// <summary>
        /// The default reduction is 4. Subclasses can change how a requested width maps to the
        /// stored one.
        /// </summary>
        protected virtual int AdjustWidth(int width) {
            return width - 4;
        }

        /// <summary>
        /// 获取或设置一个值，表明当编辑框的值为空时要显示的文本。
        /// </summary>
        public string NullDisplayText {
            get { return nullDisplayText; }
            set { nullDisplayText = value; }
        }

        public string OnChange {
            get { return onChange; }
            set { onChange = value; }
        }

        public string OnTextChanged {
            get { return onTextChanged; }
            set { onTextChanged = value; }
        }

        public string OnDataBind {
            get { return onDataBind; }
            set { onDataBind = value; }
        }

        public bool AllowTags {
            get { return allowTags; }
            set { allowTags = value; }
        }

        public bool Required {
            get { return required; }
            set { required = value; }
        }
    }

    public abstract class CustomInput : CustomEdit {
        protected CustomInput() { }

        protected override void BeginRender(HtmlTextWriter writer) {
            base.BeginRender(writer);
            // Opens the input element after the base begin step, so the attributes written by
            // Render land on it.
            writer.WriteBeginInput();
        }

        /// <summary>
        /// Supplies the type attribute that Input.Render writes.
        /// </summary>
        protected abstract string GetInputTypeName();
    }

    public abstract class Input : CustomInput {
        protected override void Render(HtmlTextWriter writer) {
            base.Render(writer);
            // After the shared attributes, adds the input type and the current Text as its value.
            writer.WriteTypeAttribute(GetInputTypeName());
            writer.WriteValueAttribute(Text);
        }

        protected override void EndRender(HtmlTextWriter writer) {
            base.EndRender(writer);
            // Closes the element after the base end step has written the style attribute.
            writer.WriteEndTag();
        }
    }

    public class ButtonEditBase : TextEdit {
        /// <summary>
        /// Replaces the CSS class name used in the class attribute with ButtonEdit.
        /// </summary>
        protected override string GetCssClass() {
            return "ButtonEdit";
        }
    }
}
