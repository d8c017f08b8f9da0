/*
 * Edit-box selector for a branch-type value. When SysData.IfSType is off, each data bind forces
 * the edit to the user's own StypeID and name. Typing text and pressing Enter looks that text up
 * on the server. The button instead opens the BillStypeSelector page with ifmult set. When that
 * page closes, the id and name strings built by BillStypeSelectorAction are written back into the
 * edit.
 */
using CarpaClient;
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using SelneFen.Base;
using CarpaServer.Vch.Proxy;

namespace SelneFen.Common
{
    /// <summary>
    /// 选择分支机构的选择器
    /// </summary>
    public class BillStypeSelector : BaseTypeSelector
    {
        /// <summary>
        /// Set to true on every button click and passed to the page as ifmult, where the action
        /// compares its string value with "True".
        /// </summary>
        private bool ifMult;
        public BillStypeSelector() :base()
        {

        }

        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
            if (!SysData.IfSType)
            {
                // Both the bound data fields and the control's value are set, so the record and
                // the display agree.
                OwningEdit.Form.DataController.SetValue(OwningEdit.DataField, UserInfo.StypeID);
                OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, UserInfo.SFullName);
                OwningEdit.Value = UserInfo.StypeID;
            }
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
             // With empty text the event is left untouched.
             if (string.IsNullOrEmpty(OwningEdit.Text))
                 return;
             IHashObject param = new HashObject();
             param["filter"] = OwningEdit.Text;
             param["chvOperatorID"] = UserInfo.UserID;
             // The lookup runs the Web_SearchBS_Identity query with the typed text and the current
             // user id.
             IHashObject result = new BillPublicServiceProxy().GetBillBaseInfoIdentity("Web_SearchBS_Identity", param,null);
             if (result==null)
             {
                 // When nothing matches or the branch is outside the user's rights, focus stays in
                 // the edit and the default handling is cancelled.
                 Galbenia.Windows.Common.UIUtils.CheckAlert(true,"系统没有该分支机构或者该分支机构不在您权限范围内！");
                 e.FocusNext = false;
                 e.Cancel = true;
             }
             else
             {
                 // A result carrying an identity key returns without setting the edit or touching
                 // the event.
                 if (result.ContainsKey("identity")) return;
                 SetSelectorEdit(OwningEdit, result["typeid"], result.GetValue<string>("fullname"));
                 e.Cancel = true;
                 e.FocusNext = true;
             }
        }

        protected override void DoButtonClick()
        {
            var selector = OwningEdit;
            ifMult = true;
            string filter = string.Empty;
            // The typed text is used as a filter only when Enter was pressed and the text changed;
            // otherwise the page opens unfiltered.
            if (selector.IsEnterPressed && selector.IsTextChanged)
            {          
                filter = selector.Text;
            }
            else
            {
             filter = ""  ;
            }
            IHashObject param = new HashObject();
            string datafield = "fullname";
            param["ifmult"] = ifMult;
            param["datafield"] = datafield;
            param["filter"] = filter;
            // The filter is sent both under filter and under the name held in datafield, here
            // fullname.
            param[datafield] = filter;
            param.CopyTo(selector.SelectorPageParams);
            selector.SelectorPage = RequirePageName();
            
        }
        /// <summary>
        /// Virtual, so a derived selector can point the button at another page.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Common/BillStypeSelector.gaml";
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // ReturnTypeidStr and ReturnFullnameStr are comma- and semicolon-joined lists built on
            // the page, so several branches can land in one edit.
            string Typeid = (e.Form.Action as BillStypeSelectorAction).ReturnTypeidStr;
            string Fullname = (e.Form.Action as BillStypeSelectorAction).ReturnFullnameStr;
            SetSelectorEdit(OwningEdit, Typeid, Fullname);
            return null;
        }
    }
}
