/*
 * A condition dialog for the cash and bank query. doConfirm checks both dates, then builds the
 * query parameters from the form data, fixed flags and the text of four type selectors. It opens
 * the result page as an MDI window and closes itself. doBillSelect prepares the bill type selector
 * before it opens. It picks one of two id/name lists based on fxOrNet, or reuses the billType and
 * billTypeName already held by the form when both are non-empty.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaClient;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class QueryCashBankConditionInputAction : PageAction<QueryCashBankConditionInputForm, QueryCashBankConditionInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // The start date is checked first and the handler returns early. At most one message
            // appears, and focus moves to the missing field once the message box closes.
            if (this.Form.StartDate.Value == null)
            {
                MessageBox.Show("无效日期！", new MessageBoxShowClosedHandler(() =>
                {
                    this.Form.StartDate.Focus();
                }));
                return;
            }
            if (this.Form.EndDate.Value == null)
            {
                MessageBox.Show("无效日期！", new MessageBoxShowClosedHandler(() =>
                {
                    this.Form.EndDate.Focus();
                }));
                return;
            }

            IHashObject _params = this.Form.SaveData();
            // showZero and format are always sent as "0", whatever the form holds.
            _params["showZero"] = "0";
            _params["format"] = "0";
            // The four type ids are taken from the edit controls' displayed Text, overriding any
            // values SaveData put under these keys.
            _params["btypeid"] = ((EditBase)this.Form.BTypeid).Text;
            _params["etypeid"] = ((EditBase)this.Form.ETypeid).Text;
            _params["dtypeid"] = ((EditBase)this.Form.DTypeid).Text;
            _params["atypeid"] = ((EditBase)this.Form.ATypeid).Text;

            PageAction pa = ObjectFactory.Create<PageAction>(typeof(Js_QueryCashBankBaseAction));
            pa.PageParams = _params;


            // The result page is opened before this dialog closes. It receives the same parameter
            // object that was built here.
            pa.ExecuteMDI();
            Form.Close();


        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Handling of the selector's Selected event is delegated to
            // BillTypeSelectorSelectedTraveler.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }


        /// <summary>
        /// 点击单据序号选择框的事件，设置单据名称  
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e"></param>
        public void doBillSelect(object sender, EventArgs e)
        {
            string BillTypes = string.Empty;
            string BillTypeNames = string.Empty;
            //当前字段值
            IHashObject _params = Form.SaveData();
            string billTye = _params.GetValue<string>("billType");
            string fxOrnet = _params.GetValue<string>("fxOrNet");

            SelectorEdit selecotr = (SelectorEdit)sender;


            // Any fxOrNet other than "1", including a missing value, gets the shorter list. Only
            // "1" adds ids 161 and 160 with their exchange-bill names.
            if (fxOrnet != "1")
            {
                // The name list is matched to the id list one by one: it has 19 names for 19
                // ids here, and 21 names for 21 ids in the other branch.
                BillTypes = "305,34,11,6,45,66,4,145,141,36,93,84,85,5,150,148,77,158,159";
                BillTypeNames = "零售单,采购入库单,销售出库单,采购退货单,销售退货单,付款单,收款单,受托代销结算单,委托代销结算单,费用单,其他收入单,固定资产购买,固定资产变卖,待摊费用发生,获利执行单,返利执行单,转款单,现金费用单,会计凭证";
            }
            else
            {
                BillTypes = "305,34,11,6,45,161,160,66,4,145,141,36,93,84,85,5,150,148,77,158,159";
                BillTypeNames = "零售单,采购入库单,销售出库单,采购退货单,销售退货单,采购换货单,销售换货单,付款单,收款单,受托代销结算单,委托代销结算单,费用单,其他收入单,固定资产购买,固定资产变卖,待摊费用发生,获利执行单,返利执行单,转款单,现金费用单,会计凭证";
            }


            #region 判断字段是否为空
            // The stored pair replaces the default lists only when both keys exist and both are
            // non-empty. For example, billType "34" with an empty billTypeName keeps the full
            // default lists.
            if (_params.ContainsKey("billType") && _params.ContainsKey("billTypeName"))
            {
                if (!string.IsNullOrEmpty(_params["billType"].ToString()) && !string.IsNullOrEmpty(_params["billTypeName"].ToString()))
                {
                    BillTypes = _params["billType"].ToString();
                    BillTypeNames = _params["billTypeName"].ToString();
                }
            }
            #endregion

            //传递选择单据的字段
            selecotr.SelectorPageParams["billType"] = BillTypes;
            selecotr.SelectorPageParams["billName"] = BillTypeNames;
            // selectBillType passes the currently chosen billType, which may be null, so the
            // selector page can mark the current selection.
            selecotr.SelectorPageParams["selectBillType"] = billTye;
            //设置选择页面
            selecotr.SelectorPage = "~/Account/QueryCashBankBillConfig.gaml";
        }

        #region ctor

        public QueryCashBankConditionInputAction(QueryCashBankConditionInputForm form)
            : base(form)
        {
        }

        public QueryCashBankConditionInputAction()
        {
        }

        protected override QueryCashBankConditionInputForm CreateForm()
        {
            return (QueryCashBankConditionInputForm)Galbenia.Windows.Gaml.GamlReader.LoadForm<QueryCashBankConditionInputForm>("Account/QueryCashBankConditionInput.gaml");
        }
        #endregion
    }
}
