/*
 * Server-side definitions for a selector-window edit box and grid column, which describe
 * themselves to client script types as named properties and handler names. SelectorEdit and
 * SelectorColumn each keep their own selector page, width and height. When a Selector object is
 * attached, those three values are read from and written to it instead, and its
 * DefaultDisplayField supplies a fallback display field. During InitScript each control hands the
 * Selector its page, runs the Selector's own InitScript, and publishes the Selector's full script
 * type name as selectorType. The Selector should be assigned before SelectorPage, SelectorWidth or
 * SelectorHeight are set. Each setter writes to whichever store exists at that moment, and once a
 * Selector exists the local fields are never read.
 */
namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// Edit box that publishes its value, display field, selector settings and event handler names
    /// to the client type SelectorEdit. Unlike SelectorColumn, it also handles a focus event, a
    /// required flag and enter-to-next focusing, and SelectOnly is tied to ReadOnly.
    /// </summary>
    public class SelectorEdit : ButtonEdit
    {
        /// <summary>
        /// Raw value handed to script unchanged as the "value" property. It is whatever object was
        /// assigned through Value.
        /// </summary>
        private object _value;
        private string displayField;

        /// <summary>
        /// 选择窗页面地址
        /// </summary>
        private string selectorPage;

        /// <summary>
        /// 选择窗宽度, 0代表自动
        /// </summary>
        private int selectorWidth;

        /// <summary>
        /// 选择窗高度, 0代表自动
        /// </summary>
        private int selectorHeight;

        /// <summary>
        /// 选择窗打开前发生
        /// </summary>
        private string onSelectorInit;

        /// <summary>
        /// 选择窗第一次数据加载后发生
        /// </summary>
        private string onSelectorLoaded;

        /// <summary>
        /// 从选择窗返回数据前发生
        /// </summary>
        private string onSelectorBeforeSelected;

        /// <summary>
        /// 从选择窗返回数据后发生
        /// </summary>
        private string onSelectorSelected;

        /// <summary>
        /// 键盘快捷键按下后事件
        /// </summary>
        private string onShortcutPress;

        /// <summary>
        /// When non-null, this object owns the selector page, width and height. It also provides
        /// the fallback display field and the client selectorType.
        /// </summary>
        private Selector selector;

        /// <summary>
        /// 只允许选择，不允许手工修改数据
        /// </summary>
        private bool selectOnly;

        /// <summary>
        /// 允许手工输入
        /// </summary>
        private bool allowHandInput;

        /// <summary>
        /// 快捷键盘配置
        /// </summary>
        private Shortcut shortcut;

        /// <summary>
        /// 回车后跳转到下一个控件
        /// </summary>
        private bool autoFocusNext;

        private bool trimDelimiters;

        private string onFocus = null;

        protected override string GetScriptTypeName()
        {
            return "SelectorEdit";
        }

        protected override void InitScript()
        {
            // The base properties are registered first, and this control's properties are added
            // after them.
            base.InitScript();
            AddScriptProperty("displayField", DisplayField);
            AddScriptProperty("value", _value);
            AddScriptProperty("selectOnly", selectOnly, false);
            // SelectorPage reads through the Selector when one is attached, so the converted URL
            // comes from the Selector rather than the local field.
            AddScriptProperty("selectorPage", context.ConvertUrl(SelectorPage));
            AddScriptProperty("selectorWidth", SelectorWidth, 0);
            AddScriptProperty("selectorHeight", SelectorHeight, 0);
            // The required flag starts out true, so true is its resting state here, while the
            // other flags rest at false.
            AddScriptProperty("requiredFlag", requiredFlag, true);
            AddScriptProperty("allowHandInput", allowHandInput, false);
            AddScriptProperty("autoFocusNext", autoFocusNext, false);
            AddScriptProperty("trimDelimiters", trimDelimiters, false);
            AddScriptProperty("shortcut", shortcut, Shortcut.None);
            // The Selector gets the page before its InitScript runs, so an override of
            // Selector.InitScript can read Page. Without a Selector, no selectorType is emitted.
            if (HasSelector)
            {
                selector.SetPage(this.Page);
                selector.InitScript();
                AddScriptProperty("selectorType", selector.ScriptTypeFullName);
            }
            AddScriptEvent("selectorInit", onSelectorInit);
            AddScriptEvent("selectorLoaded", onSelectorLoaded);
            AddScriptEvent("selectorBeforeSelected", onSelectorBeforeSelected);
            AddScriptEvent("selectorSelected", onSelectorSelected);
            AddScriptEvent("shortcutPress", onShortcutPress);
            // Only the edit box forwards a focus handler; SelectorColumn has no equivalent.
            AddScriptEvent("focus", onFocus);
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string DisplayField
        {
            get
            {
                string value = displayField;
                // An explicit display field always wins. Otherwise, with a Selector whose
                // DefaultDisplayField is non-empty, the value is DataField, a dot, then that
                // field. For example, DataField "Customer" and DefaultDisplayField "Name" give
                // "Customer.Name". With neither, the result is null or empty.
                if (string.IsNullOrEmpty(value) && HasSelector && !string.IsNullOrEmpty(selector.DefaultDisplayField))
                {
                    value = DataField + '.' + selector.DefaultDisplayField;
                }
                return value;
            }
            set
            {
                displayField = value;
            }
        }

        /// <summary>
        /// True as soon as any Selector instance is assigned, whatever its settings.
        /// </summary>
        private bool HasSelector
        {
            get { return !(selector == null); }
        }

        public bool SelectOnly
        {
            get { return selectOnly; }
            set
            {
                selectOnly = value;
                // Setting SelectOnly also sets ReadOnly to the same value, so turning SelectOnly
                // off clears ReadOnly even if ReadOnly was set on its own earlier.
                ReadOnly = value;
            }
        }

        public Shortcut Shortcut
        {
            get { return shortcut; }
            set { shortcut = value; }
        }

        public bool AllowHandInput
        {
            get { return allowHandInput; }
            set { allowHandInput = value; }
        }

        public bool AutoFocusNext
        {
            get { return autoFocusNext; }
            set { autoFocusNext = value; }
        }

        public bool TrimDelimiters
        {
            get { return trimDelimiters; }
            set { trimDelimiters = value; }
        }

        /// <summary>
        /// The getter and setter pick their store by HasSelector at the moment of the call. A page
        /// set before a Selector is assigned stays in the local field and stops being visible once
        /// the Selector exists. The same applies to width and height.
        /// </summary>
        public string SelectorPage
        {
            get
            {
                return (HasSelector ? selector.SelectorPage : selectorPage);
            }
            set
            {
                if (HasSelector) selector.SelectorPage = value; else selectorPage = value;
            }
        }

        /// <summary>
        /// 0 means automatic width. The value reads and writes through the Selector when one is
        /// present.
        /// </summary>
        public int SelectorWidth
        {
            get
            {
                return (HasSelector ? selector.SelectorWidth : selectorWidth);
            }
            set
            {
                if (HasSelector) selector.SelectorWidth = value; else selectorWidth = value;
            }
        }

        public int SelectorHeight
        {
            get
            {
                return (HasSelector ? selector.SelectorHeight : selectorHeight);
            }
            set
            {
                if (HasSelector) selector.SelectorHeight = value; else selectorHeight = value;
            }
        }

        /// <summary>
        /// Defaults to true, so a control marked required only needs RequiredFlag set to false to
        /// opt out.
        /// </summary>
        private bool requiredFlag = true;
        public bool RequiredFlag
        {
            get { return requiredFlag; }
            set { requiredFlag = value; }
        }

        public string OnSelectorInit
        {
            get { return onSelectorInit; }
            set { onSelectorInit = value; }
        }

        public string OnSelectorLoaded
        {
            get { return onSelectorLoaded; }
            set { onSelectorLoaded = value; }
        }

        public string OnSelectorBeforeSelected
        {
            get { return onSelectorBeforeSelected; }
            set { onSelectorBeforeSelected = value; }
        }

        public string OnSelectorSelected
        {
            get { return onSelectorSelected; }
            set { onSelectorSelected = value; }
        }

        public string OnShortcutPress
        {
            get { return onShortcutPress; }
            set { onShortcutPress = value; }
        }

        /// <summary>
        /// Assigning a Selector copies no earlier local page, width or height into it. Assigning
        /// null switches the three properties back to the local fields.
        /// </summary>
        public Selector Selector
        {
            get { return selector; }
            set { selector = value; }
        }
        public string OnFocus
        {
            get { return onFocus; }
            set { onFocus = value; }
        }
    }

    /// <summary>
    /// Grid-column counterpart of SelectorEdit, published as client type SelectorColumn. It shares
    /// the selector delegation and display field fallback, and adds enter-press, button-click and
    /// byte-length settings. It has no value, focus, required flag or ReadOnly coupling.
    /// </summary>
    public class SelectorColumn : UI.Column
    {
        /// <summary>
        /// 显示字段
        /// </summary>
        private string displayField;

        /// <summary>
        /// 选择窗页面地址
        /// </summary>
        private string selectorPage;

        /// <summary>
        /// 宽
        /// </summary>
        private int selectorWidth;

        /// <summary>
        /// 高
        /// </summary>
        private int selectorHeight;

        /// <summary>
        /// 用户输入数据后按回车键
        /// </summary>
        private string onEnterPress;

        /// <summary>
        /// 选择按钮点击时发生
        /// </summary>
        private string onButtonClick;

        /// <summary>
        /// 选择窗出现前最先发生
        /// </summary>
        private string onSelectorInit;

        /// <summary>
        /// 选择窗加载后发生
        /// </summary>
        private string onSelectorLoaded;

        /// <summary>
        /// 从选择窗返回数据前发生
        /// </summary>
        private string onSelectorBeforeSelected;

        /// <summary>
        /// 从选择窗返回数据后发生
        /// </summary>
        private string onSelectorSelected;

        /// <summary>
        /// 键盘快捷键按下时
        /// </summary>
        private string onShortcutPress;

        private Selector selector;

        /// <summary>
        /// 只允许选择
        /// </summary>
        private bool selectOnly;

        /// <summary>
        /// 允许手工输入
        /// </summary>
        private bool allowHandInput;

        /// <summary>
        /// 快捷键盘配置
        /// </summary>
        private Shortcut shortcut;

        /// <summary>
        /// 最大字节长度，大于 0 时才传给脚本
        /// </summary>
        private int maxByteLength;

        protected override string GetScriptTypeName()
        {
            return "SelectorColumn";
        }

        /// <summary>
        /// The order mirrors SelectorEdit.InitScript: base first, then the plain properties, then
        /// the Selector steps, then the handler names.
        /// </summary>
        protected override void InitScript()
        {
            base.InitScript();
            AddScriptProperty("displayField", DisplayField);
            AddScriptProperty("selectorPage", context.ConvertUrl(SelectorPage));
            AddScriptProperty("selectorWidth", SelectorWidth, 0);
            AddScriptProperty("selectorHeight", SelectorHeight, 0);
            AddScriptProperty("selectOnly", selectOnly, false);
            AddScriptProperty("allowHandInput", allowHandInput, false);
            AddScriptProperty("shortcut", shortcut, Shortcut.None);
            // The property is only added for positive values, so 0 or a negative value leaves it
            // out of the script entirely.
            if (maxByteLength > 0) {
                AddScriptProperty("maxByteLength", maxByteLength, 0);
            }
            if (HasSelector)
            {
                // The page is handed over before Selector.InitScript, for the same reason as in
                // SelectorEdit.
                selector.SetPage(this.Page);
                selector.InitScript();
                AddScriptProperty("selectorType", selector.ScriptTypeFullName);
            }
            // Enter-press and button-click handlers are column-only events.
            AddScriptEvent("enterPress", onEnterPress);
            AddScriptEvent("buttonClick", onButtonClick);
            AddScriptEvent("selectorInit", onSelectorInit);
            AddScriptEvent("selectorLoaded", onSelectorLoaded);
            AddScriptEvent("selectorBeforeSelected", onSelectorBeforeSelected);
            AddScriptEvent("selectorSelected", onSelectorSelected);
            AddScriptEvent("shortcutPress", onShortcutPress);
        }

        public string DisplayField
        {
            get
            {
                string value = displayField;
                if (string.IsNullOrEmpty(value) && HasSelector && !string.IsNullOrEmpty(selector.DefaultDisplayField))
                {
                    value = DataField + '.' + selector.DefaultDisplayField;
                }
                return value;
            }
            set
            {
                displayField = value;
            }
        }

        /// <summary>
        /// Builds the column's default name from DataField, plus an underscore and the display
        /// field when that is non-empty. For example, DataField "Customer" with fallback display
        /// field "Customer.Name" gives "Customer_Customer.Name". With no display field, adding null
        /// leaves just "Customer".
        /// </summary>
        protected internal override string GetDefaultName()
        {
            string value = DisplayField;
            return DataField + (!string.IsNullOrEmpty(value) ? "_" + value : null);
        }

        private bool HasSelector
        {
            get { return !(selector == null); }
        }

        public string SelectorPage
        {
            get
            {
                return (HasSelector ? selector.SelectorPage : selectorPage);
            }
            set
            {
                if (HasSelector) selector.SelectorPage = value; else selectorPage = value;
            }
        }

        public int SelectorWidth
        {
            get
            {
                return (HasSelector ? selector.SelectorWidth : selectorWidth);
            }
            set
            {
                if (HasSelector) selector.SelectorWidth = value; else selectorWidth = value;
            }
        }

        public int SelectorHeight
        {
            get
            {
                return (HasSelector ? selector.SelectorHeight : selectorHeight);
            }
            set
            {
                if (HasSelector) selector.SelectorHeight = value; else selectorHeight = value;
            }
        }

        public bool SelectOnly
        {
            get { return selectOnly; }
            // Unlike SelectorEdit.SelectOnly, this setter does not touch ReadOnly.
            set { selectOnly = value; }
        }

        public bool AllowHandInput
        {
            get { return allowHandInput; }
            set { allowHandInput = value; }
        }

        public Shortcut Shortcut
        {
            get { return shortcut; }
            set { shortcut = value; }
        }

        public int MaxByteLength {
            get { return maxByteLength; }
            set { maxByteLength = value; }
        }

        public string OnEnterPress
        {
            get { return onEnterPress; }
            set { onEnterPress = value; }
        }

        public string OnButtonClick
        {
            get { return onButtonClick; }
            set { onButtonClick = value; }
        }

        public string OnSelectorInit
        {
            get { return onSelectorInit; }
            set { onSelectorInit = value; }
        }

        public string OnSelectorLoaded
        {
            get { return onSelectorLoaded; }
            set { onSelectorLoaded = value; }
        }

        public string OnSelectorBeforeSelected
        {
            get { return onSelectorBeforeSelected; }
            set { onSelectorBeforeSelected = value; }
        }

        public string OnSelectorSelected
        {
            get { return onSelectorSelected; }
            set { onSelectorSelected = value; }
        }

        public string OnShortcutPress
        {
            get { return onShortcutPress; }
            set { onShortcutPress = value; }
        }

        public Selector Selector
        {
            get { return selector; }
            set { selector = value; }
        }
    }

    /// <summary>
    /// Reusable description of a selector window: its page, size, default display field and client
    /// script type. An instance is attached to SelectorEdit or SelectorColumn, which then route
    /// their page, width and height through it. The owning control calls SetPage and then
    /// InitScript during its own script setup.
    /// </summary>
    public class Selector
    {
        private PageTag page;

        /// <summary>
        /// 选择窗页面地址
        /// </summary>
        private string selectorPage;

        /// <summary>
        /// Used only when the owning control has no explicit display field. It is appended to the
        /// control's DataField after a dot.
        /// </summary>
        private string defaultDisplayField;

        /// <summary>
        /// 选择窗宽度, 0代表自动
        /// </summary>
        private int selectorWidth;

        /// <summary>
        /// 选择窗高度, 0代表自动
        /// </summary>
        private int selectorHeight;

        private string scriptNamespace;

        private string scriptTypeName;

        public string SelectorPage
        {
            get { return selectorPage; }
            set { selectorPage = value; }
        }

        public string DefaultDisplayField
        {
            get { return defaultDisplayField; }
            set { defaultDisplayField = value; }
        }

        public int SelectorWidth
        {
            get { return selectorWidth; }
            set { selectorWidth = value; }
        }

        public int SelectorHeight
        {
            get { return selectorHeight; }
            set { selectorHeight = value; }
        }

        /// <summary>
        /// Combined from ScriptNamespace and ScriptTypeName by ScriptControl.GetScriptTypeFullName.
        /// The owning control publishes the result as selectorType.
        /// </summary>
        public string ScriptTypeFullName
        {
            get
            {
                return ScriptControl.GetScriptTypeFullName(ScriptNamespace, ScriptTypeName);
            }
        }

        public string ScriptNamespace
        {
            get { return scriptNamespace; }
            set { scriptNamespace = value; }
        }

        public string ScriptTypeName
        {
            get { return scriptTypeName; }
            set { scriptTypeName = value; }
        }

        /// <summary>
        /// Empty here. Subclasses can override it, and by the time the owning control calls it,
        /// Page has already been set.
        /// </summary>
        public virtual void InitScript() { }

        /// <summary>
        /// Null until the owning control runs its InitScript, because SetPage is the only way this
        /// is assigned.
        /// </summary>
        public PageTag Page
        {
            get { return page; }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the selector controls, can attach the
        /// page.
        /// </summary>
        internal void SetPage(PageTag page)
        {
            this.page = page;
        }
    }
}
