/*
 * Provides the selector edit used for choosing employees on bill edit pages. On Enter, it looks up
 * the typed text through GetBillEtypeIdentity and either alerts, leaves the key to default
 * handling, or fills the edit and moves focus on. The button opens BillEtypeEditSelector with page
 * params that request multi-select and carry the typed text as a filter. When that page closes,
 * DoSelectorSelected copies the action's joined typeid and fullname strings into the edit.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using System.Collections.Generic;

namespace CarpaClient.Common
{
    /// <summary>
    /// 编辑界面选择器(增加用户名的验证)
    /// </summary>
    public class BillEtypeEidtSelector: BaseTypeSelector
    {
        /// <summary>
        /// Only DoButtonClick assigns this, setting it to true, so the picker page opens in
        /// multi-select mode.
        /// </summary>
        bool ifMult = false;

        public BillEtypeEidtSelector()
        {

        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // With empty text the key is left to its default handling.
            if (string.IsNullOrEmpty(OwningEdit.Text))
                return;

            HashObject hoPar = new HashObject();
            hoPar["filter"] = OwningEdit.Text;
            hoPar["needcheck"] = 0;
            //根据按键的文本带过来的信息,查询这个操作员是否存在

            IHashObject result2 = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().GetBillEtypeIdentity(hoPar);
            // No match keeps focus in the edit and cancels the key.
            if (result2 == null)
            {
                UIUtils.CheckAlert(true, "系统没有该操作员！"); 
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }
            else if (result2.ContainsKey("identity"))
            {
                return;
            }
            else 
            {
                // A single match fills the edit with its typeid and fullname, cancels the key and
                // moves focus to the next field.
                SetSelectorEdit(OwningEdit, result2["typeid"], result2.GetValue<string>("fullname"));
                e.Cancel = true;
                e.FocusNext = true;   //光标跳入下一行
            }

        }

        protected override void DoButtonClick()
        {
            SelectorEdit selEdit = OwningEdit;
            ifMult = true;
            string strRes = string.Empty; 

            // Typed text is forwarded as the filter only if Enter was pressed and the text
            // changed. Otherwise the picker opens unfiltered.
            if (selEdit.IsEnterPressed && selEdit.IsTextChanged)
            {
                strRes = selEdit.Text;
            }
            else
            {
                strRes = "";
            }

            HashObject param = new HashObject();
            string filterField = "fullname" ;
            param["ifmult"] = ifMult;
            param["datafield"] = filterField;
            param["filter"] = strRes;
            // The same text goes under both "filter" and the "fullname" key.
            param[filterField] = strRes;
            param.CopyTo(selEdit.SelectorPageParams);
            selEdit.SelectorPage = RequirePageName();
        }

        /// <summary>
        /// Subclasses may override this to open a different picker page.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Common/BillEtypeEditSelector.gaml";
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            //保存返回数据
            string typeId = (e.Form.Action as BillEtypeEditSelectorAction).ReturnTypeidStr;
            string fullname = (e.Form.Action as BillEtypeEditSelectorAction).ReturnFullnameStr;

            SetSelectorEdit(OwningEdit, typeId, fullname);

            return null;
        }
    }
}
