using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A selector of base data (goods, units, stores, ...) picked on a page of its own: the page is
    /// RequirePageName, opened with the typed filter, the base-data type (RequireBaseInfoType) and
    /// SetOtherRequestParams' parameters, unless BeforSearch says no; the picked row is RequireData
    /// of the page's action, whose typeid and fullname become the edit's value and text.
    /// </summary>
    public class BaseTypeSelector : XWSelector
    {
        /// <summary>
        /// The action of the selector page the user last confirmed.
        /// </summary>
        protected PageAction action;

        public BaseTypeSelector()
        {
            DefaultCacheSelectorPage = true;
        }

        /// <summary>
        /// The type of the bill the selector picks for, which the selectors pass to their pages.
        /// </summary>
        public int BillType { get; set; }

        /// <summary>
        /// 1 when the selector lists only the records the user's limits allow.
        /// </summary>
        public int CheckLimit { get; set; }

        /// <summary>
        /// The selector page; by default the selector's DefaultSelectorPage.
        /// </summary>
        public virtual string RequirePageName()
        {
            return DefaultSelectorPage;
        }

        /// <summary>
        /// The row picked on the page (the page's action holds it); null when none was picked.
        /// </summary>
        public virtual IHashObject RequireData()
        {
            return null;
        }

        /// <summary>
        /// The base-data type code the page lists.
        /// </summary>
        protected virtual string RequireBaseInfoType()
        {
            return OwningEdit.TypeName;
        }

        /// <summary>
        /// Adds the page parameters of a particular selector.
        /// </summary>
        protected virtual void SetOtherRequestParams(IHashObject Params)
        {
        }

        /// <summary>
        /// Whether the page may open now (a selector may first need another field filled).
        /// </summary>
        protected virtual bool BeforSearch()
        {
            return true;
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            if (!BeforSearch())
            {
                edit.SelectorPage = null;
                return;
            }
            edit.SelectorPage = RequirePageName();
            IHashObject pageParams = edit.SelectorPageParams;
            pageParams["filter"] = edit.IsEnterPressed && edit.IsTextChanged ? edit.Text : string.Empty;
            pageParams["basetype"] = RequireBaseInfoType();
            pageParams["params"] = edit.Params;
            SetOtherRequestParams(pageParams);
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            object text = data.ContainsKey("fullname") ? data["fullname"] : null;
            SetSelectorEdit(OwningEdit, data.ContainsKey("typeid") ? data["typeid"] : null, text == null ? null : text.ToString());
            return data;
        }
    }
}
