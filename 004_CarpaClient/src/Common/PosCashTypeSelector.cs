/*
 * Drives a selector edit whose popup page returns a row. A button click passes the typed text to
 * the page as its "FilterStr" parameter and points the edit at that page. When a row is chosen,
 * its nid becomes the edit's value and its fullname the edit's text, and then an optional callback
 * sees the same row. DoSelectorSelected stores the page's action in the action field before
 * RequireData reads ReturnRowData from it, so RequireData only works after that assignment.
 */
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System;
using System.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// 收款账户选择器
    /// </summary>
    public class PosCashTypeSelector : XWSelector
    {
        /// <summary>
        /// 弹出窗口
        /// </summary>
        protected XWSelectorEdit edit;

        /// <summary>
        /// 弹出页面启动器
        /// </summary>
        protected PageAction action;

        public delegate void AfterSelectorSelected(object sender,
            SelectorSelectedEventArgs e, IHashObject data);


        private AfterSelectorSelected afterSelected;

        /// <summary>
        /// 选择之后触发的事件，为用户提供选择之后的机会
        /// </summary>
        public AfterSelectorSelected AfterSelected
        {
            get { return afterSelected; }
            set { afterSelected = value; }
        }

        public virtual IHashObject RequireData()
        {
            return (action as PosCashTypeSelectorAction).ReturnRowData;
        }

        public virtual string RequirePageName()
        {
            return "~/Common/PosCashTypeSelector.gaml";
        }

        protected override void DoButtonClick()
        {
            edit = OwningEdit;
            base.DoButtonClick();
            // The text is used as a filter only when Enter was pressed after the text changed:
            // typing "abc" then Enter passes "abc", while a plain button click passes an empty
            // filter.
            string filterStr = edit.IsEnterPressed && edit.IsTextChanged ? edit.Text : "";
            edit.SelectorPageParams["FilterStr"] = filterStr;
            string pageTitle = RequirePageName();
            edit.SelectorPage = pageTitle;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            XWSelectorEdit edit = OwningEdit;
            action = e.Form.Action;

            IHashObject data = RequireData();
            // The callback below runs after this, so it sees the edit already updated.
            SetSelectorEdit(edit, data["nid"], (string)data["fullname"]);
            if (AfterSelected != null)
            {
                AfterSelected(action, e, data);
            }
            return data;
        }

        public void SetSelectorEdit(SelectorEdit edit, object value, string text)
        {
            if (edit == null) return;
            // The values are compared as strings, so 5 and "5" count as equal; the update is then
            // skipped and the text and bound fields are left as they are.
            if (Convert.ToString(edit.Value) == Convert.ToString(value)) return;

            edit.Value = value;
            edit.Text = text;
            if (edit.DisplayField != null) edit.Form.DataController.SetValue(edit.DisplayField, text);
            if (edit.DataField != null) edit.Form.DataController.SetValue(edit.DataField, value);
        }
    }
}
