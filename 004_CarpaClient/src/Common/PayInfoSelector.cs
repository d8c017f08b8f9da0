/*
 * Picks a payment account for an edit through the PayInfoSelector.gaml page. Enter and the button
 * both report an error when branches are enabled and no branch is chosen. Both then build the same
 * filter, stypeid and paytype parameters from the edit and from the form's Stypeid and GatherTag
 * hidden fields. Enter stores the parameters and defers to the base handler; the button stores
 * them and sets SelectorPage itself. The row returned by PayInfoSelectorAction is written to the
 * form's DataController and to the edit.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Common
{
    public class PayInfoSelector : BaseTypeSelector
    {
        public PayInfoSelector()
        {
        }

        #region Override

        /// <summary>
        /// 回车键重写
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            SelectorEdit edit = OwningEdit;
            // The check applies only when SysData.IfSType is on; an empty Stypeid hidden field
            // then reports that a branch must be chosen first.
            if (string.IsNullOrEmpty(((HiddenField)edit.Form.FindControl("Stypeid")).Value.ToString()) && SysData.IfSType)
            {
                UIUtils.CheckError(true, "请先选择分支机构再选择支付账户！");
            }
            string filter;
            // Only an Enter that changed the text filters by that text; any other case sends an
            // empty filter.
            if (edit.IsEnterPressed && edit.IsTextChanged) //如果是回车事件且内容改变
            {
                filter = edit.Text;
            }
            else//内容没有变动那么默认显示所有
            {
                filter = "";
            }
            edit.SelectorPageParams["filter"] = filter;
            // With branches off, the fixed value "00001" is sent instead of the Stypeid field.
            edit.SelectorPageParams["stypeid"] = SysData.IfSType ? ((HiddenField)edit.Form.FindControl("Stypeid")).Value.ToString():"00001";
            edit.SelectorPageParams["paytype"] = ((HiddenField)edit.Form.FindControl("GatherTag")).Value.ToString();
            base.DoEnterPress(e);
        }
        /// <summary>
        /// 点击事件重写
        /// </summary>
        protected override void DoButtonClick()
        {
            SelectorEdit edit = OwningEdit;
            // The same branch check as on Enter runs before the page parameters are built.
            if (string.IsNullOrEmpty(((HiddenField)edit.Form.FindControl("Stypeid")).Value.ToString()) && SysData.IfSType)
            {
                UIUtils.CheckError(true, "请先选择分支机构再选择支付账户！");
            }
            string filter;
            if (edit.IsEnterPressed && edit.IsTextChanged) //如果是回车事件且内容改变
            {
                filter = edit.Text;
            }
            else//内容没有变动那么默认显示所有
            {
                filter = "";
            }
            IHashObject param = new HashObject();

            param["filter"] = filter;
            param["stypeid"] = SysData.IfSType ? ((HiddenField)edit.Form.FindControl("Stypeid")).Value.ToString(): "00001";
            param["paytype"] = ((HiddenField)edit.Form.FindControl("GatherTag")).Value.ToString();
            // All three parameters are copied into SelectorPageParams before SelectorPage is
            // assigned from RequirePageName.
            param.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// -重写进入pageaction方法-
        /// 得到界面继续操作
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            SelectorEdit edit = this.OwningEdit;
            // The popup's action must be a PayInfoSelectorAction whose ReturnRowData holds the
            // chosen row.
            PayInfoSelectorAction action = e.Form.Action as PayInfoSelectorAction;
            IHashObject data = action.ReturnRowData;            
            // A missing payinfoid defaults to -1 and a missing fullname to an empty string. The
            // same values go to the DataController and to the edit's Value and Text.
            edit.Form.DataController.SetValue(edit.DataField,data.GetValue<int>("payinfoid",-1));
            edit.Form.DataController.SetValue(edit.DisplayField, data.GetValue<string>("fullname", String.Empty));
            edit.Text = data.GetValue<string>("fullname", String.Empty);
            edit.Value = data.GetValue<int>("payinfoid",-1);
            return null;
        }

        public override string RequirePageName()
        {
            return "~/Common/PayInfoSelector.gaml";
        }
        #endregion
    }
}
