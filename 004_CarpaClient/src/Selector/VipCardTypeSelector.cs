/*
 * Lets a selector edit pick vip card types, either by typing and pressing Enter or by opening a
 * search page. On Enter it first asks the service for one exact match on the typed text. A hit
 * fills the edit directly. A miss prepares the search page with the text as its filter and sets
 * flag to 1. The next button click reads flag so that this filter is kept once, then resets it.
 * When the page returns, DoSelectorSelected joins all selected rows into comma-separated names and
 * ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 会员卡类型
    /// </summary>
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public class VipCardTypeSelector : XWSelector
    {
        private ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();
        /// <summary>
        /// 该值决定是否是窗口弹出，
        /// 若为0则是窗口弹出，若为1就是精确匹配的结果再跳出
        /// </summary>
        int flag = 0;
        /// <summary>
        /// 当点击弹出窗口时检查flag，以确定是否走精确匹配分支，若是走精确匹配，则初始化为窗口显示
        /// </summary>
        protected override void DoButtonClick()
        {
            XWSelectorEdit OwningEdit = this.OwningEdit;
            // flag is 1 only right after an Enter lookup that found nothing, so the popup then
            // opens with the typed text as its filter; an ordinary click clears the filter.
            if (flag == 0)
                OwningEdit.SelectorPageParams["filter"] = null;
            OwningEdit.SelectorPage = RequirePageName();
            // Resetting here means the kept filter is used for a single popup only.
            flag = 0;
        }

        public virtual string RequirePageName()
        {
            return "~/Base/SearchVipCardType.gaml";
        }
        /// <summary>
        /// 1)精确匹配，若有则替换匹配.
        /// 2)根据分词来弹窗.
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit OwningEdit = this.OwningEdit;
            // The lowercased TypeName is turned into a key by ExactMatch.substringMethod, and that
            // key is looked up in the dictionary that initialDic returns.
            string joiningNum = ExactMatch.substringMethod(OwningEdit.TypeName.ToString().ToLower());
            // When the key has no entry, 99999999 is passed as pk instead.
            string pk = ExactMatch.initialDic().ContainsKey(joiningNum) ? ExactMatch.dic[joiningNum].ToString() : "99999999";
            // Empty text skips the service call and goes straight to the popup branch.
            IHashObject result = string.IsNullOrEmpty(OwningEdit.Text) ? null : this.Service.QueryBaseInfo(pk, OwningEdit.Text); //从base_info表中以名称匹配值
            if (result != null)
            {
                OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, result["fullname"].ToString());
                OwningEdit.Value = result["id"].ToString();
                OwningEdit.Text = result["fullname"].ToString();
                // Cancelling marks the Enter as handled, because the value is already filled in.
                e.Cancel = true;
            }
            else
            {
                if (OwningEdit.Text.Trim() != "")
                {
                    OwningEdit.SelectorPageParams["filter"] = OwningEdit.Text.Trim();
                }
                else
                {
                    OwningEdit.SelectorPageParams["filter"] = null;
                }
                OwningEdit.SelectorPage = RequirePageName();
                flag = 1;
            }
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject selectedObject = (e as SelectorEventArgs).Form.SaveData();
            // The selected rows come from the search page's action, not from the saved form data
            // returned below.
            IList selectedData = ((CarpaClient.Base.SearchVipCardTypeAction)(object)((Galbenia.Windows.Controls.SelectorEventArgs)e).Form.Action).selectedData;
            XWSelectorEdit OwningEdit = this.OwningEdit;
            string valueTemp = string.Empty;
            string vipCardTypeIdTemp = string.Empty;
            foreach (IHashObject s in selectedData)
            {
                valueTemp += s["typename"].ToString() + ",";
                vipCardTypeIdTemp += s["vipcardtypeid"].ToString() + ",";
            }
            if (valueTemp.Length > 0)
            {
                // Example: rows with names A and B and ids 1 and 2 build "A," "B," and "1," "2,";
                // removing the last character gives "A,B" and "1,2". With no rows, both strings
                // stay empty and the edit is cleared.
                valueTemp = valueTemp.Remove(valueTemp.Length - 1);//去掉最后的符号
                vipCardTypeIdTemp = vipCardTypeIdTemp.Remove(vipCardTypeIdTemp.Length - 1);
            }
            (e as SelectorEventArgs).Form.DataController.SetValue(OwningEdit.DisplayField, valueTemp);
            OwningEdit.Value = vipCardTypeIdTemp;
            OwningEdit.Text = valueTemp;
            return selectedObject;
        }
    }
}
