/*
 * Backs the per-store transfer time report. It shows the query date range, hands paging and
 * summary events to a shared multi-header helper, and asks before a full-report print. Choosing
 * detail on a row opens a stock selector seeded from the current query. The detail report then
 * opens in an MDI window with the chosen stock and the row's product id.
 */
using System;
using SelneFen.Stock;
using System.IO;
using System.Windows;
using System.Windows.Resources;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    public class AllotDistQueryLineAction : ReportBasePager<AllotDistQueryLineForm, CarpaServer.Stock.Proxy.AllotDistQueryLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startTime.Text = PageParams["startdate"].ToString();
            Form.endTime.Text = PageParams["enddate"].ToString();
        }

        //各门店调拨时间统计分页按钮处理
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            // Paging is delegated to the helper together with the "intBpageNo" parameter name and
            // the report grid.
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "intBpageNo", Form.grid);
        }

        public override bool PrintLimit() { return Limit.LIMIT_DIAOBO_FENBU_PRINT; }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_DIAOBO_FENBU_EXPORT;
        }

        //合计显示处理
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }

        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // The button's own action runs only if the user confirms, since printing everything
            // can leave the print manager unresponsive when there is a lot of data.
            MessageBoxConfirm.ConfirmOk("您选择了打印全部功能按钮，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () =>
            {
                ((sender as Button).Action).Execute();
            });
        }

        #region business
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            // The selector and the detail page work from a Clone of the grid's current query
            // parameters.
            var queryParams = Form.grid.Pager.QueryParams.Clone();


            var action = ObjectFactory.Create<PageAction>(typeof(AllotDistQueryStockSelectorAction));
            action.PageParams["ktypeid"] = queryParams["ktypeid"];
            // The query's ktypeid1 value is passed to the selector under the name dktypeid.
            action.PageParams["dktypeid"] = queryParams["ktypeid1"];
            action.PageParams["stypeid"] = queryParams["stypeid"];
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                // When the selector returns "00000", the three stock fields keep their query
                // values. Otherwise they take the chosen stock's value and name, and ktypeid1ids
                // becomes "1".
                queryParams["ktypeid1"] = data["strStockValue"].ToString() != "00000" ? data["strStockValue"].ToString() : queryParams["ktypeid1"].ToString();
                queryParams["kfullname1"] = data["strStockValue"].ToString() != "00000" ? data["strStockName"].ToString() : queryParams["kfullname1"].ToString();
                queryParams["ktypeid1ids"] = data["strStockValue"].ToString() != "00000" ? "1" : queryParams["ktypeid1ids"].ToString();
                // The detail report is filtered to the product of the row that was selected when
                // the selector opened.
                queryParams["ptypeid"] = row["typeid"];
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(AllotDistQueryDetailAction)), queryParams, Form);
            };
        }
        #endregion
        
        #region constructor
        public AllotDistQueryLineAction(AllotDistQueryLineForm form)
            : base(form) { }
        public AllotDistQueryLineAction() { }
        protected override AllotDistQueryLineForm CreateForm()
        {
            return GamlReader.LoadForm<AllotDistQueryLineForm>("Stock/AllotDistQueryLine.gaml");
        }
        #endregion
    }
}
