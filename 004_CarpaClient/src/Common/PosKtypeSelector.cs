/*
 * Drives a selector edit keyed on typeid and adds two checks. Before the popup opens, BeforSearch
 * can refuse the click when SysData.IfSType is set, which aborts through AbortException. After a
 * row is chosen, it first goes to the AfterSelected callback, and the callback's boolean result
 * decides whether the edit and its bound DataController fields are updated. The row is returned in
 * either case, and the page action is stored in the action field before RequireData reads from it.
 */
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// 仓库选择器
    /// </summary>
    public class PosKtypeSelector : XWSelector
    {
        /// <summary>
        /// 弹出窗口
        /// </summary>
        protected XWSelectorEdit edit;

        /// <summary>
        /// 弹出页面启动器
        /// </summary>
        protected PageAction action;

        /// <summary>
        /// When SysData.IfSType is on, the caller has to set this first; a null or empty value
        /// stops the popup in BeforSearch.
        /// </summary>
        public string stypeid { get; set; }

        public delegate bool AfterSelectorSelected(object sender,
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
            return (action as PosKtypeSelectorAction).ReturnRowData;
        }

        public virtual string RequirePageName()
        {
            return "~/Common/PosKtypeSelector.gaml";
        }

        protected override void DoButtonClick()
        {
            // This check runs before OwningEdit is read, so a refused click leaves the edit field
            // and the selector page as they were.
            if (!BeforSearch()) { throw new AbortException(); }
            edit = OwningEdit;
            base.DoButtonClick();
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

            // It defaults to true so that, with no callback set, the selection is applied.
            bool isOk = true;

            if (AfterSelected != null)
            {
                // If the callback returns false, the row is still returned but is not written into
                // the edit.
                isOk = AfterSelected(action, e, data);
            }

            if (isOk)
            {
                SetSelectorEdit(edit, data["typeid"], (string)data["fullname"]);
            }

            return data;
        }

        public void SetSelectorEdit(SelectorEdit edit, object value, string text)
        {
            if (edit == null) return;
            // The values are compared as strings, so "3" and 3 match; the update is then skipped
            // and the bound fields keep their values.
            if (Convert.ToString(edit.Value) == Convert.ToString(value)) return;

            edit.Value = value;
            edit.Text = text;
            if (edit.DisplayField != null) edit.Form.DataController.SetValue(edit.DisplayField, text);
            if (edit.DataField != null) edit.Form.DataController.SetValue(edit.DataField, value);
        }

        protected bool BeforSearch()
        {
            if (SysData.IfSType)
            {
                // When stypeid is null or empty, CheckAlert is given the message, and a true
                // result from it fails the search.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(stypeid), "请先填写分支机构！"))
                {
                    return false;
                }

            }
            return true;
        }
    }
}
