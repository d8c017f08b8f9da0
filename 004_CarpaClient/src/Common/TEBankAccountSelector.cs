/*
 * Opens a bank-account picker page from a selector edit and writes the chosen account back into
 * that edit. DoButtonClick reads the owning form's current data and the edit's Params. When
 * "checkstype" is 1, it requires a branch first. It then fills SelectorPageParams with stypeid,
 * search, cid and checkdestroy, and points the edit at the picker page. After the user picks a
 * row, DoSelectorSelected reads the picked row from TEBankAccountSelectorAction.ReturnValue and
 * stores the id together with a display text.
 */
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Serialization;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.AC;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Coupon;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    /// <summary>
    /// 银行账号选择
    /// </summary>
    public class TEBankAccountSelector : BaseTypeSelector
    {
        //域定义Start
        private DataGrid _grid;
        //域定义End

        public DataGrid Grid
        {
            get { return _grid; }
            set { _grid = value; }
        }

        /// <summary>
        /// Relative page path for the picker. TEBankAccountSelectorAction.CreateForm loads the same
        /// gaml without the "~/" prefix.
        /// </summary>
        private string pageUrl
        {
            get { return "~/Common/TEBankAccountSelector.gaml"; }
        }

        public TEBankAccountSelector()
        { }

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
            XWSelectorEdit edt = OwningEdit;
            // Snapshot of the owning form's current values, used below for the branch and for cid.
            IHashObject billhead = OwningEdit.Form.SaveData(true, true);

            // If Params parses to null, an empty HashObject is used so that the GetValue defaults
            // below apply: checkcid 1 and checkdestroy 0.
            IHashObject parms = XWSelectorEdit.ParseParams(OwningEdit.Params) ?? new HashObject();
            IHashObject options = parms;

            // With "checkstype" = 1 a branch must be chosen first. A missing "stypeid" counts
            // as empty.
            if (options.ContainsKey("checkstype") && options.GetValue<int>("checkstype", 0) == 1)
            {
                UIUtils.CheckError(string.IsNullOrEmpty((billhead.GetValue<string>("stypeid") ?? string.Empty).Trim()), "请选择分支机构！");
            }

            string searcht = string.Empty;
            // Typed text is only sent as the search when Enter was pressed after the text changed;
            // otherwise an empty search is sent.
            if (edt.IsEnterPressed && edt.IsTextChanged) searcht = edt.Text; else searcht = "";
            // An AuxiliaryAccountForm takes the branch from its page params instead of from the
            // saved form data.
            if (OwningEdit.Form is CarpaClient.AC.AuxiliaryAccountForm)
                edt.SelectorPageParams["stypeid"] = OwningEdit.Form.PageParams.GetValue<string>("stypeid");
            else
                edt.SelectorPageParams["stypeid"] = billhead.GetValue<string>("stypeid");
            edt.SelectorPageParams["search"] = searcht;
            // cid is passed only when checkcid is non-zero (default 1) and the form data has a
            // non-empty cid; otherwise 0 is sent. For example, Params with checkcid=0 send 0 even
            // when cid is filled.
            edt.SelectorPageParams["cid"] = (options.GetValue<int>("checkcid", 1) != 0 && billhead.ContainsKey("cid") && !string.IsNullOrEmpty(billhead.GetValue<string>("cid"))) ? billhead["cid"] : 0;
            edt.SelectorPageParams["checkdestroy"] = options.GetValue<int>("checkdestroy", 0);
            edt.SelectorPage = pageUrl;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            e.Cancel = false;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            var action = e.Form.Action as TEBankAccountSelectorAction;
            // When the edit's label contains the bank-account wording, the account full name is
            // displayed; otherwise the account number is. The id is stored in both cases.
            if(OwningEdit.Label.Contains("银行账户"))
                SetSelectorEdit(OwningEdit, action.ReturnValue["id"], action.ReturnValue["fullname"].ToString());
            else
                SetSelectorEdit(OwningEdit, action.ReturnValue["id"], action.ReturnValue["accountnumber"].ToString());
            return null;
        }
    }
}
