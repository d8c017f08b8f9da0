/*
 * Drives the condition page of the cash and bank day report. Initialize marks the page parameters
 * for the cash-bank-day case. doConfirm checks that both dates are set, adds fixed report options
 * to the saved form data, opens CashBankDayBaseAction as an MDI page with that data and closes
 * this page. doBillSelect fills the bill-type selector before it opens: it starts from a default
 * list of codes and names, shortens the list for one product edition, adds entries for enabled
 * features, and lets non-empty values already on the form replace the whole list.
 */
using System;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Base;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class CashBankDayQueryAction : ReportBasePager<CashBankDayQueryForm, CarpaServer.Base.Proxy.CashBankDayQueryServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // Adds the flag after the base set-up, so that PageParams already exists.
            PageParams["IsCashBankDay"] = true;
        }
        #endregion

        #region 确认
        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);//保存默认项点击事件
      
            // These handlers move focus back to the date that failed once the message closes.
            MessageBoxShowClosedHandler _showDaHandler = delegate() { Form.StartDate.Focus(); };
            MessageBoxShowClosedHandler _showZiHandler = delegate() { Form.EndDate.Focus(); };
            // The start date is checked before the end date, so only the first missing date is
            // reported each time.
            if (null == Form.StartDate.Value)
            {
                MessageBox.Show("无效日期！", _showDaHandler); return;
            }
            if (null == Form.EndDate.Value)
            {
                MessageBox.Show("无效日期！", _showZiHandler); return;
            }
            IHashObject usrData = Form.SaveData();//将开始日期在这里传出去了
            // Fixed settings handed to the report page whatever the form holds: showZero and
            // format as "0", and no sort field.
            usrData["showZero"] = "0";
            usrData["format"] = "0";
            usrData["sortfield"] = "";
            // The report page receives usrData as its PageParams and opens in the MDI area. This
            // condition page then closes.
            PageAction _nextAction = ObjectFactory.Create<PageAction>(typeof(CashBankDayBaseAction));
            _nextAction.PageParams = usrData;
            _nextAction.ExecuteMDI();
            Form.Close();
        }
        #endregion

        #region 单据类型
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Passes the selection result to BillTypeSelectorSelectedTraveler to handle.
            BillTypeSelectorSelectedTraveler _billParamsTraveler = new BillTypeSelectorSelectedTraveler();
            _billParamsTraveler.doBillDataSelectorSelected(sender, e);
        }

        /// <summary>
        /// 单据类型
        /// </summary>
        public void doBillSelect(object sender, EventArgs e)
        {
            string billType = string.Empty;
            string billTypeName = string.Empty;
            IHashObject parms = Form.SaveData();
            string _selectedValue = parms.GetValue<string>("billtype");
            string _netOrFxData = parms.GetValue<string>("fxOrNet");//收付款查询中的网络查询
            SelectorEdit selector = (SelectorEdit)(sender);

            // Codes and names are parallel comma lists, so position n in one matches position n in
            // the other. The default lists have 34 entries each, and any edit must keep both lists
            // in the same order.
            billType = "305,34,11,6,45,161,160,66,4,145,141,36,93,84,85,5,150,148,149,151,77,158,159,167,168,170,172,181,189,190,312,423,424,426";
            billTypeName = "零售单,采购入库单,销售出库单,采购退货单,销售退货单,采购换货单,销售换货单,付款单,收款单,受托代销结算单,委托代销结算单,费用单,其他收入单,固定资产购买,固定资产变卖,待摊费用发生,获利执行单,返利执行单,价保执行单,获得价保,转款单,现金费用单,业务凭证,维修取件单,整机更换单,送修返回单,上门维修单,会员储值充值单,预收款单,预付款单,会员批量储值充值单,优惠券入库单,优惠券出库单,优惠券退货单";
            // Edition "4" uses a 26-entry list that leaves out eight bill types from the default.
            if (SysData.ProInfo == "4")
            {
                billType = "305,34,11,6,45,161,160,66,4,145,141,36,93,84,85,5,77,158,159,181,189,190,312,423,424,426";
                billTypeName = "零售单,采购入库单,销售出库单,采购退货单,销售退货单,采购换货单,销售换货单,付款单,收款单,受托代销结算单,委托代销结算单,费用单,其他收入单,固定资产购买,固定资产变卖,待摊费用发生,转款单,现金费用单,业务凭证,会员储值充值单,预收款单,预付款单,会员批量储值充值单,优惠券入库单,优惠券出库单,优惠券退货单";
            }
            // Feature switches append their bill types to whichever base list was chosen.
            if (SysData.CombinAtionProduct)
            {
                billType += ",12,46";
                billTypeName += ",组合品销售出库单,组合品销售退货单";
            }
            if (SysData.UseTransport)
            {
                billType += ",414";
                billTypeName += ",运输配送单";
            }
            // When the form already holds both a non-empty bill type and a non-empty bill type
            // name, those values replace the computed lists entirely, including any feature
            // additions.
            if (parms.ContainsKey("billtype") && parms.ContainsKey("billtypename"))
            {
                if (!string.IsNullOrEmpty(parms["billtype"].ToString()) && !string.IsNullOrEmpty(parms["billtypename"].ToString()))
                {
                    //强行赋值
                    billType = parms["billtype"].ToString();
                    billTypeName = parms["billtypename"].ToString();
                }
            }
            (selector.SelectorPageParams)["billType"] = billType;
            (selector.SelectorPageParams)["billName"] = billTypeName;
            (selector.SelectorPageParams)["selectBillType"] = _selectedValue;//给选择器传人已选择的值

            // The selector page is set after its parameters, so it opens with the lists built
            // above.
            selector.SelectorPage = "~/Account/QueryCashBankBillConfig.gaml";
        }
        #endregion

        public CashBankDayQueryAction(CashBankDayQueryForm form)
            : base(form)
        {
        }

        public CashBankDayQueryAction()
            : base()
        {
        }

        protected override CashBankDayQueryForm CreateForm()
        {
            return GamlReader.LoadForm<CashBankDayQueryForm>("Base/CashBankDayQuery.gaml");
        }
    }
}
