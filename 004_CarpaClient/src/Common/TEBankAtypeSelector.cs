/*
 * Backs a selector edit that opens the Te_BankATypeSelector page to pick a bank account type. On a
 * button click it reads the owning form's data and, if asked, insists that a branch is chosen. It
 * then fills the edit's SelectorPageParams with branch, record id, tag and search text before
 * naming the page. When the page returns, the chosen row's typeid and fullname are written back
 * into the edit.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    public class TEBankAtypeSelector : BaseTypeSelector
    {
        private DataGrid gpx;
        public DataGrid Grid
        {
            get { return gpx; }
            set { gpx = value; }
        }
        private string pageUrl
        {
            get
            {
                return "~/Common/Te_BankATypeSelector.gaml";
            }

        }
        public TEBankAtypeSelector()
        {

        }
        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
        }
        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void DoButtonClick()
        {
            XWSelectorEdit baseEdit = this.OwningEdit;
            //得到基本数据
            IHashObject keys = baseEdit.Form.SaveData(true, true);
            IHashObject baseParams=XWSelectorEdit.ParseParams(baseEdit.Params);
            //检查在两个分支机构的机构方案的情况下，必须先选择分支机构
            if (baseParams.ContainsKey("checkstype")&&baseParams.GetValue<int>("checkstype",0)==1)
            {
                UIUtils.CheckError(string.IsNullOrEmpty((keys.GetValue<string>("stypeid") ?? "").Trim()), "请选择分支机构！");
            }
            string search = string.Empty;
            // Search text is passed only when the user both pressed Enter and changed the text;
            // otherwise an empty search is sent.
            if (!baseEdit.IsEnterPressed || !baseEdit.IsTextChanged)
                search = "";
            else
                search = baseEdit.Text;
            // An AuxiliaryAccountForm takes stypeid from its own page parameters rather than from
            // its saved data.
            if (baseEdit.Form as AC.AuxiliaryAccountForm != null)
            {
                baseEdit.SelectorPageParams["stypeid"] = (baseEdit.Form as AC.AuxiliaryAccountForm).PageParams.GetValue<string>("stypeid");
            }
            else
                baseEdit.SelectorPageParams["stypeid"] = keys.GetValue<string>("stypeid");

            // A missing or null id key is sent as -1.
            baseEdit.SelectorPageParams["bid"] = (keys.ContainsKey("id")&&keys["id"]!=null)?keys["id"]:-1;
            baseEdit.SelectorPageParams["type"] = baseEdit.Tag;
            baseEdit.SelectorPageParams["search"] = search;
            baseEdit.SelectorPage = pageUrl;
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
              // Enter is not cancelled here, so its handling carries on.
              e.Cancel = false;
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // ReturnValue is filled by Te_BankATypeSelectorAction.doConfirm only for a leaf row.
            // That row's typeid becomes the edit's value and its fullname the displayed text.
            Te_BankATypeSelectorAction action = ((e)).Form.Action as Te_BankATypeSelectorAction;
            SetSelectorEdit(this.OwningEdit, action.ReturnValue["typeid"], action.ReturnValue["fullname"].ToString());
            return null;
        }
    }
}
