/*
 * Picker that opens AtypeSelector.gaml. The button path sends a fixed bill type "181" and type
 * "bank", the form's cid and btypeid, the branch id, and values parsed from the edit's Params.
 * Enter resolves typed text through the Web_SearchVipAccount_Identity lookup. When SysData.IfSType
 * is on, both paths first check the form's Subsite control. A pick copies fullname and nid into
 * the edit and its bound fields.
 */
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

using CarpaClient.Utils;
using System;
using CarpaServer.Vch.Proxy;
namespace CarpaClient.Common
{
    public class VipAccountSelector : BaseTypeSelector
    {
        protected override void DoEnterPress(EnterPressEventArgs e)
        {

            if (SysData.IfSType)
            {
                XWSelectorEdit SubSite = OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite");
                // The check covers a missing control, a null value and an empty value alike.
                UIUtils.CheckError(SubSite == null || SubSite.Value == null || string.IsNullOrEmpty(SubSite.Value.ToString()), "请先选择分支机构！");
            }
            if (OwningEdit.Text == "")
                return;
            // Text that has not been edited since it was filled is not looked up again; the event
            // is cancelled instead.
            if (OwningEdit.Text != "" && !(this.OwningEdit).IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            IHashObject param = new HashObject();
            param["chvOperatorID"] = UserInfo.UserID;
            param["filter"] = OwningEdit.Text;
            IHashObject r = new BillPublicServiceProxy().GetBillBaseInfoIdentity("Web_SearchVipAccount_Identity", param, null);
            // No match shows an alert, cancels the event and keeps focus on the edit.
            if(r == null)
            {
                UIUtils.CheckAlert(true,"系统没有该项目！");
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }
            // A result carrying an identity key returns without filling the edit or touching the
            // event args.
            if (r.ContainsKey("identity"))
                return;
            SetSelectorEdit(OwningEdit, r["typeid"], r.GetValue<string>("fullname"));
            e.Cancel = true;
            e.FocusNext = true;
        }


        protected override void DoButtonClick()
        {
            XWSelectorEdit e = OwningEdit;
            IHashObject param = XWSelectorEdit.ParseParams(e.Params);
            e.SelectorPageParams["strflag"] = "vipaccount";
            // Keys missing from Params fall back to defaults: btypelx "3", hClear "1", and an
            // empty string for durl and dbilltypeflag.
            e.SelectorPageParams["btypelx"] = param.ContainsKey("btypelx") ? param["btypelx"].ToString() : "3";
            e.SelectorPageParams["durl"] = param.ContainsKey("durl") ? param["durl"].ToString() : "";
            // The typed text becomes a filter only when Enter was pressed on changed text; a plain
            // button click sends an empty filter.
            e.SelectorPageParams["filterstr"] = e.IsEnterPressed && e.IsTextChanged ? e.Text : "";
            e.SelectorPageParams["dbilltypeflag"] = param.ContainsKey("dbilltypeflag") ? param["dbilltypeflag"].ToString() : "";
            e.SelectorPageParams["hClear"] = param.ContainsKey("hClear") ? param["hClear"].ToString() : "1";
            e.SelectorPageParams["tag"] = e.Tag ?? "";

            UIUtils.CheckError(SysData.IfSType && e.Form.FindControl<XWSelectorEdit>("Subsite").Text == "", "请先选择分支机构！");

            var filter = e.IsEnterPressed && e.IsTextChanged ? e.Text : "";

            e.SelectorPageParams["billtype"] = "181";
            e.SelectorPageParams["type"] = "bank";
            e.SelectorPageParams["nparid"] = "";
            // cid defaults to "0" and denominated to an empty string when the form's saved data
            // lacks them.
            e.SelectorPageParams["cid"] = e.Form.SaveData().GetValue("cid", "0");
            e.SelectorPageParams["filter"] = filter;
            e.SelectorPageParams["stypeid"] = e.Form.FindControl<XWSelectorEdit>("Subsite")?.Value;
            e.SelectorPageParams["denominated"] = e.Form.SaveData().GetValue("btypeid", "");
            e.SelectorPage = RequirePageName();
        }

        public virtual string RequirePageName()
        {
            return "~/Common/AtypeSelector.gaml";
        }

        /// <summary>
        /// 返回数据
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // The selector page's data is saved before any writes and is what gets returned.
            IHashObject o = e.Form.SaveData();
            XWSelectorEdit edit = OwningEdit;
            var ReturnRowData = (e.Form.Action as AtypeSelectorAction).ReturnRowData;
            if (edit.DisplayField != null)
                edit.Form.DataController.SetValue(edit.DisplayField, ReturnRowData["fullname"].ToString());
            edit.Text = ReturnRowData["fullname"].ToString();
            // The edit's value comes from the row's nid, not its typeid; both fullname and nid
            // must be present, or ToString throws.
            edit.Value = ReturnRowData["nid"].ToString();
            if (edit.DisplayField != null)
                e.Form.DataController.SetValue(edit.DisplayField, edit.Text);
            if (edit.DataField != null)
                e.Form.DataController.SetValue(edit.DataField, edit.Value);
            return o;
        }
    }
}
