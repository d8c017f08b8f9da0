/*
 * Shows either the purchase or the sales reconciliation query, chosen by the ntype page parameter:
 * "1" means purchase and any other value means sales. Initialize sets titles, the date range and
 * price masking from the page parameters. Export and print rights, the grid config id and the
 * balance type also follow ntype. Row actions open a bill or a modal balance-process page.
 * Refreshing reopens the input page modally and reloads the grid from its result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Galbenia.Windows.Controls;

using CarpaServer.Account.Proxy;
using Carpa.Collections;
using CarpaClient.SelectScheme;
using CarpaClient.Vch;
using CarpaClient.Plug;
namespace CarpaClient.Account
{
    public class BillDzCxAction : ReportBasePager<BillDzCxForm, BillDzCxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.Title = this.PageParams["ntype"].ToString() == "1" ? "采购对账查询" : "销售对账查询";
            base.Form.repLabel.Text = this.PageParams["ntype"].ToString() == "1" ? "采购对账查询" : "销售对账查询";
            base.Form.pringGrid.ReportName = this.PageParams["ntype"].ToString() == "1" ? "采购对账查询" : "销售对账查询";
            base.Form.ntype.Value = this.PageParams["ntype"].ToString();
            base.Form.startdate.Text = this.PageParams["startdate"].ToString();
            base.Form.enddate.Text = this.PageParams["enddate"].ToString();

            // Amount columns are masked with **** only for purchase queries when the cost-price
            // right is missing. For sales replaceText stays empty, so those amounts always show.
            string replaceText = "";
            if (this.PageParams["ntype"].ToString() == "1")
            {
                replaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            }
            //用于把价格信息替换成*****
            base.Form.grid.Columns["total"].ReplaceText = replaceText;//本期应结金额
            base.Form.grid.Columns["jstotal"].ReplaceText = replaceText;//本期已结金额
            base.Form.grid.Columns["wjstotal"].ReplaceText = replaceText;//本期未结金额
            base.Form.grid.Columns["ntotal"].ReplaceText = replaceText;//前期应结金额
            base.Form.grid.Columns["njstotal"].ReplaceText = replaceText;//前期结算金额
            base.Form.grid.Columns["nwjstotal"].ReplaceText = replaceText;//前期未结金额
            base.Form.grid.Columns["hxtotal"].ReplaceText = replaceText;//本期核销金额
            base.Form.grid.Columns["nhxtotal"].ReplaceText = replaceText;//前期核销金额

            // The unit column's visibility follows SysData.IfSType.
            base.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            // Sales queries also show the cost total column, masked under the same cost-price
            // right.
            if (this.PageParams["ntype"].ToString() != "1")
            {
                base.Form.grid.Columns["allcosttotal"].IsVisible = true;
                //设置销售成本价格的可见性
                base.Form.grid.Columns["allcosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";//成本金额
            }
            AppUtils.PrintButtonVisible(base.Form.btnPrint);
        }


        /// <summary>
        /// 设置导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Purchase and sales use separate export rights, and PrintLimit below splits print
            // rights the same way.
            if (this.PageParams["ntype"].ToString() == "1")
                return Limit.LIMIT_BUY_QUERYACCOUNT_EXPORT;
            else
                return Limit.LIMIT_SALE_QUERYACCOUNT_EXPORT;
        }

        /// <summary>
        /// 设置打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            if (this.PageParams["ntype"].ToString() == "1")
                return Limit.LIMIT_BUY_QUERYACCOUNT_PRINT;
            else
                return Limit.LIMIT_SALE_QUERYACCOUNT_PRINT;
        }

        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(base.Form.grid, 0);//调用显示单据的方法
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        /// <summary>
        /// Returns when no row is selected. The row's fields are copied into new parameters.
        /// balancetype is 1 when the form's ntype is "0" and 2 otherwise, and the name fields come
        /// from the grid's *_fullname columns. Once the modal balance page returns, the grid is
        /// refreshed through doClosedRefreshPage.
        /// </summary>
        public void doJsGc(object sender, EventArgs e)
        {
            IHashObject gridRow = base.Form.grid.SelectedRowData;
            if (gridRow == null)
            {
                return;
            }
            IHashObject data = new HashObject();
            gridRow.CopyTo(data);
            data["balancetype"] = this.Form.ntype.Value.ToString()=="0"?1:2;
            data["billdate"] = Galbenia.Common.DateUtils.DateToStr(gridRow["billdate"]);
            data["dealbname"] = gridRow["bfullname_fullname"];
            data["bfullname"] = gridRow["bfullname_fullname"];
            data["efullname"] = gridRow["efullname_fullname"];
            data["sfullname"] = gridRow["stypeid_fullname"];
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BalanceProcessAction));
            data.CopyTo(action.PageParams);
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(base.Form.grid, action);
        }

        /// <summary>
        /// 加载时设置表格的configid   page.grids
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            // Config id 1 for purchase and 2 for sales, so the two queries use different grid
            // configurations.
            base.Form.grid.ConfigID = this.PageParams["ntype"].ToString() == "1" ? 1 : 2;
        }
        /// <summary>
        /// 表格刷新重新计算合计列
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            // Reopens the input page with notre, ntype and inputtype (empty when absent). Its Ok
            // handler reads the input form's saved data, shows the new date range and reloads the
            // grid. The handler passes two comma lists whose entries pair up in order, so jsfs
            // goes with chrjsStyle.
            IHashObject data = new HashObject();
            data["notre"] = 1;
            data["ntype"] = this.PageParams.GetValue<string>("ntype");
            data["inputtype"] = this.PageParams.GetValue<string>("inputtype", "");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillDzCxInputAction));
            action.PageParams = data;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject hashInputResult = action.Form.SaveData();
                base.Form.startdate.Text = hashInputResult["startdate"].ToString();
                base.Form.enddate.Text = hashInputResult["enddate"].ToString();
                GridPagerRefresh.doGridPagerRefresh(hashInputResult, "jsfs,billtype,jszt", "chrjsStyle,chvSelBill,chrjsState", base.Form.grid);
            };
        }

        public BillDzCxAction(BillDzCxForm form)
            : base(form)
        {
        }

        public BillDzCxAction()
        {
        }

        protected override BillDzCxForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillDzCxForm>("Account/BillDzCx.gaml");//gaml/Account/BillDzCx.gaml
        }
    }
}
