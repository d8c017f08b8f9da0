using System;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A selector editor of a registered base-data type: TypeName finds its XWSelector in
    /// XWSelectorManager, which takes part in each pick (button, Enter, the picked page's OK) and
    /// in the edit's data binding. Params ("a=1,b=2") carry the selector's options.
    /// </summary>
    public class XWSelectorEdit : SelectorEdit
    {
        XWSelector selector;
        string ownParams;

        /// <summary>
        /// The selector's options, "name=value" pairs separated by commas; the selector's
        /// DefaultParams where the edit names none.
        /// </summary>
        public override string Params
        {
            get { return string.IsNullOrEmpty(ownParams) && Selector != null ? Selector.DefaultParams : ownParams; }
            set { ownParams = value; }
        }

        /// <summary>
        /// The text is taken from the form's DisplayField when the edit binds its data.
        /// </summary>
        public bool InitBindText { get; set; }

        /// <summary>
        /// The edit itself, as selectors reach it.
        /// </summary>
        public SelectorEdit SelectorEdit
        {
            get { return this; }
        }

        /// <summary>
        /// The selector of TypeName, created and initialized on first use; null for a type that no
        /// selector is registered for.
        /// </summary>
        public XWSelector Selector
        {
            get
            {
                if (selector == null && !string.IsNullOrEmpty(TypeName))
                {
                    selector = XWSelectorManager.CreateSelector(TypeName);
                    if (selector != null) selector.Attach(this, null);
                }
                return selector;
            }
        }

        /// <summary>
        /// The edit of a selector column's cell serves the column's selector.
        /// </summary>
        internal void SetSelector(XWSelector value)
        {
            selector = value;
        }

        /// <summary>
        /// Raised by the selector (RaiseSelectorNotify) to tell the form of a change it made.
        /// </summary>
        public event EventHandler SelectorNotify;

        internal void RaiseSelectorNotify(EventArgs e)
        {
            EventHandler handler = SelectorNotify;
            if (handler != null) handler(this, e ?? EventArgs.Empty);
        }

        /// <summary>
        /// The options of a Params text: "flag=1, name=x" gives flag "1" and name "x".
        /// </summary>
        public static IHashObject ParseParams(string text)
        {
            IHashObject result = new HashObject();
            if (string.IsNullOrEmpty(text)) return result;
            foreach (string pair in text.Split(','))
            {
                int equals = pair.IndexOf('=');
                string name = (equals < 0 ? pair : pair.Substring(0, equals)).Trim();
                if (name.Length == 0) continue;
                result[name] = equals < 0 ? string.Empty : pair.Substring(equals + 1).Trim();
            }
            return result;
        }

        /// <summary>
        /// The options of a column's Params (a text, or nothing).
        /// </summary>
        public static IHashObject ParseParams(object text)
        {
            return ParseParams(text as string);
        }

        protected override void OnButtonClick()
        {
            XWSelector current = Selector;
            if (current != null)
            {
                if (AutoFocusNext == false && current.DefaultAutoFocusNextValue) AutoFocusNext = true;
                current.ButtonClick();
            }
            base.OnButtonClick();
        }

        protected override void OnEnterPress(EnterPressEventArgs e)
        {
            base.OnEnterPress(e);
            if (!e.Cancel && Selector != null) Selector.EnterPress(e);
        }

        protected override void OnSelectorSelected(SelectorSelectedEventArgs e)
        {
            if (Selector != null) Selector.SelectorSelected(e);
            if (!e.Cancel) base.OnSelectorSelected(e);
        }

        protected override void BindData(IFormDataController dataController)
        {
            base.BindData(dataController);
            if (InitBindText && string.IsNullOrEmpty(DisplayField) && Value != null) Text = Value.ToString();
        }

        protected override void OnDataBind()
        {
            base.OnDataBind();
            if (Selector != null) Selector.AfterDataBind();
        }
    }
}
