/*
 * Shows a receipts-analysis list whose parameters arrive in PageParams from an input page.
 * Initialize builds a newline-separated list of counted bill names, which the show-config command
 * displays. The config dialog replaces the bill type ids and that text together. Rerunning the
 * input opens HkFxInputAction with notre = 1; depending on its dwhk flag, the new params either
 * reload this grid or go to the employee list page. Export and print are gated by the bank money
 * limits.
 */
using SelneFen.Account;
namespace CarpaClient.Account
{
    using System;
    using System.Windows;
    using System.ComponentModel;
    using System.Collections.Generic;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaServer.Account.Proxy;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Gaml;
    using Galbenia.Windows.Common;

    public class DwHkFxListAction : ReportBasePager<DwHkFxListForm, DwHkFxListServiceProxy>
    {
        #region 加载初始化
        public override void Initialize()
        {
            base.Initialize();

            // The caption shows the range as (start至end), built from the raw startdate and enddate
            // strings in PageParams.
            Form.repLabel.Text = "(" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + ")";
            
            string aaa=
               "单据类型列表"
               +"\n收款单"
               +"\n零售单"
               +"\n销售出库单"
               +"\n销售退货单"
               +"\n零售退货单"
               +"\n委托代销结算单"
               +"\n应收款增加"
               +"\n应收款减少"
               +"\n销售换货单"
               +"\n预收款单"
               +"\n其他收入单"
               +"\n固定资产(项目)变卖"
               + "\n业务凭证"
               + "\n返利执行单"
               + "\n价保执行单"
               + "\n整机更换单"
               + "\n上门维修单"
               + "\n维修取件单"
               + "\n会员储值充值单"
               + "\n会员批量储值充值单"
               +"\n往来核销单"
               + "\n优惠券出库单"
               + "\n优惠券退货单"
               + "\n";
            // When ProInfo is "4", the list is replaced by one without the rebate, price
            // protection, whole-unit exchange, on-site repair and repair pickup bills. The
            // optional entries below are appended in either case.
            if (SysData.ProInfo == "4")
                aaa =
                "单据类型列表"
                + "\n收款单"
                + "\n零售单"
                + "\n销售出库单"
                + "\n销售退货单"
                + "\n零售退货单"
                + "\n委托代销结算单"
                + "\n应收款增加"
                + "\n应收款减少"
                + "\n销售换货单"
                + "\n预收款单"
                + "\n其他收入单"
                + "\n固定资产(项目)变卖"
                + "\n业务凭证"
                + "\n会员储值充值单"
                + "\n会员批量储值充值单"
                + "\n往来核销单"
                + "\n优惠券出库单"
                + "\n优惠券退货单"
                + "\n";
            // Each optional entry ends with its own newline because both base lists already end
            // with one.
            if (SysData.Assets == "1") aaa += "固定资产减少单\n";
            if (SysData.IsInvoice) aaa += "销售发货开票\n";
            if (SysData.CombinAtionProduct) aaa += "组合品销售出库单\n组合品销售退货单\n";

            Form.billname.Value=aaa;


            // Falls back to an empty string when the input page supplied no currency name.
            Form.accurrency.Text = PageParams.GetValue<string>("cfullname",string.Empty);
        }
        #endregion

        #region 加载权限
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BANKMONEY_EXPORT;
        }

        /// <summary>
        ///打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BANKMONEY_PRINT;
        }
        #endregion

        #region  自定义事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }
       
        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("btypeid", "typeid").ShowDetailNoDateRange(Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(DwHkFxDetailAction)));
        }
        public void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("btype", "btypeid", "typeid", "00000").ShowLine(Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(DwHkFxLineAction)));
        }
        public void doShowConfig(object sender, EventArgs e)
        {
            // Passes the current text of counted bill names to UIUtils.CheckError for display.
            UIUtils.CheckError(true, Form.billname.Value.ToString());
        }
        public void doConfig(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AccountBillConfigAction));
            // The dialog starts from the bill type ids currently held on the form.
            action.PageParams["billtypeid"] = Form.BillTypeids.Value;
            action.ExecuteModal();

            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                var data = action.Form.SaveData();
                var hashData = new HashObject();
                // Only billtypeId goes to the refresh. The new ids are also kept in BillTypeids
                // and PageParams, so the next config dialog and later refreshes start from them.
                hashData["billtypeId"] = data["billtypes"];
                Form.BillTypeids.Value = data["billtypes"];
                data.CopyTo(PageParams);

                // The displayed names are replaced only in the refresh callback, so the text
                // changes once the grid has reloaded.
                Form.grid.Pager.Refresh(hashData, () =>
                {
                    Form.billname.Value = "";
                    Form.billname.Value = data["billtypename"].ToString();

                });
            });            
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {            
            var action = ObjectFactory.Create<PageAction>(typeof(HkFxInputAction));
            // notre = 1 makes the input page finish through its Ok event instead of opening its
            // own list, as the input actions in this document do. That is what lets the handler
            // below read its PageParams.
            action.PageParams["notre"] = 1;

            action.ExecuteModal();
            action.Form.Ok +=new EventHandler<CancelEventArgs>(
                (sender1, e1) =>
                {
                    var data = action.Form.PageParams;
                    // Any dwhk value other than the string True sends the new params to
                    // EmpHkListAction in a new MDI window and leaves this grid unchanged.
                    if (data["dwhk"].ToString() != "True")
                    {
                        var empAction = ObjectFactory.Create<PageAction>(typeof(EmpHkListAction)); 
                         data.CopyTo(empAction.PageParams);                        
                         empAction.ExecuteMDI();
                    }
                    else
                    {
                        // An empty btypeid becomes 00000, the same value doShowLine passes to
                        // LineTwoTraveler.
                        if (data.GetValue<string>("btypeid") == "") data["btypeid"] = "00000";

                        // The new input overwrites this page's params, so later detail, line and
                        // config actions see the new range and filters.
                        data.CopyTo(PageParams);

                        Form.repLabel.Text = "(" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + ")";
                        Form.accurrency.Text = data.GetValue<string>("cfullname", string.Empty);
                                               
                        // The two comma lists pair up by position: cstartdate with datSCreateDate
                        // and cenddate with datECreateDate.
                        GridPagerRefresh.doGridPagerRefresh(PageParams, "cstartdate,cenddate", "datSCreateDate,datECreateDate", Form.grid);
                    }
                });
        }

        #endregion

        #region 重载构造函数
        public DwHkFxListAction(DwHkFxListForm form)
            : base(form)
        {
        }

        public DwHkFxListAction()
        {
        }
        #endregion

       /// <summary>
       /// 加载表单
       /// </summary>
       /// <returns></returns>
        protected override DwHkFxListForm CreateForm()
        {
            return GamlReader.LoadForm<DwHkFxListForm>("Account/DwHkFxList.gaml");
        }
    }
}
