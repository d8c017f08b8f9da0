/*
 * Picks a POS terminal for an edit, either by resolving the typed text directly or through the
 * PosMultSelector.gaml page. On Enter, unchanged text only cancels the event. Changed text is sent
 * to BillPublicServiceProxy.GetPosIdentity, and a match fills the edit. The button opens the page
 * with a filter, and DoSelectorSelected copies typeid and fullname from the popup form's controls.
 * Both paths end in TakeData, which writes the id and name to the form's DataController and to the
 * edit.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

/// <summary>
/// POS选择器(业务)
/// </summary>
namespace CarpaClient.Common
{
    public class PosMultSelector : BaseTypeSelector
    {

        public PosMultSelector()
        {
        }


        #region Override


        /// <summary>
        /// 重写回车事件
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // Empty text returns at once, leaving the event arguments unchanged.
            if (String.IsNullOrEmpty(OwningEdit.Text)) return;
            // Only non-empty text reaches this point, so IsTextChanged alone decides the branch:
            // unchanged text cancels the event and keeps the current value.
            if (OwningEdit.Text != "" && ((SelectorEdit)OwningEdit).IsTextChanged == false)
            {
                e.Cancel = true;
                return;
            }
            else
            {
                IHashObject param = new HashObject();

                param["filter"] = OwningEdit.Text;
                BillPublicServiceProxy proxy = new BillPublicServiceProxy();
                IHashObject identity = proxy.GetPosIdentity(param);
                // When no terminal matches, the user is alerted, FocusNext is cleared so focus
                // stays on the edit, and the event is cancelled.
                if (identity == null)
                {
                    UIUtils.CheckAlert(true, "系统没有该POS终端或者该POS终端不在您权限范围内！");
                    e.FocusNext = false;
                   e.Cancel=true;
                    return;
                }
                else
                {
                    // A reply that holds an identity key returns without filling the edit or
                    // cancelling. Any other reply supplies typeid as the value and fullname as the
                    // display text.
                    if (identity.ContainsKey("identity")) return;
                    IHashObject info = new HashObject();
                    info[OwningEdit.DataField] = identity.GetValue<string>("typeid");
                    info[OwningEdit.DisplayField] = identity.GetValue<string>("fullname");
                    TakeData(OwningEdit, info);
                    // The event is cancelled only after a direct match has filled the edit.
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 重写点击事件
        /// </summary>
        protected override void DoButtonClick()
        {
            SelectorEdit edit = this.OwningEdit;
            // The filter is the text only after an Enter that changed it; a plain click sends an
            // empty filter.
            string filter=string.Empty; 
            if (edit.IsEnterPressed && edit.IsTextChanged)//如果是回车事件且内容改变
            {
                filter = edit.Text;
            }
            else
            {
                filter = "";
            }
            IHashObject param = new HashObject();
            param["filter"] = filter;
            param.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// -重写进入pageaction方法-
        /// 得到界面继续操作
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            PosMultSelectorAction action = e.Form.Action as PosMultSelectorAction;
            // The popup form must expose typeid and fullname as EditControls; their values are
            // converted to strings and stored under the edit's own field names.
            string typeid = (action.Form.typeid as EditControl).Value.ToString();
            string fullname = (action.Form.fullname as EditControl).Value.ToString();
            IHashObject info = new HashObject();
            info[OwningEdit.DataField] = typeid;
            info[OwningEdit.DisplayField] = fullname;
            TakeData(OwningEdit, info);
            return null;
        }
        public override string RequirePageName()
        {
            return "~/Common/PosMultSelector.gaml";
        }
        #endregion

        #region Methods

        /// <summary>
        /// 往Edit里填入数据
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="data"></param>
        protected void TakeData(XWSelectorEdit edit, IHashObject data)
        {
            // Writes the id and name to the DataController and to the edit's Value and Text. A
            // display value that is not a string leaves Text null.
            object idValue = data[edit.DataField];
            object fullname = data[edit.DisplayField];
            edit.Form.DataController.SetValue(edit.DataField, idValue);
            edit.Form.DataController.SetValue(edit.DisplayField, fullname);
            edit.Text = fullname as String;
            edit.Value = idValue;
        }
        #endregion
    }
}
