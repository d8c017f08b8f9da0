/*
 * Paged report of combination-item sales order lines, with a header of date range and branch name
 * taken from page parameters. Init copies those parameters into labels and titles. It runs again
 * after the modal re-query in doInput writes the new values back, and then the grid pager is
 * refreshed with the returned query. Grid handlers colour finished rows, show row tips, open the
 * selected bill and halve the loaded column summaries. Export and print each check their own
 * limit.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Plug;
using CarpaServer.Vch.Combination.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch.Combination
{
    /// <summary>
    /// 组合品销售订单查询：销售订单跟组合品订单去查询，此处表头跟组合品查询一样的
    /// </summary>
    public class CombinationSaleOrderBillAction : ReportBasePager<CombinationSaleOrderBillForm, CombinationSaleOrderBillServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            Init();
        }

        /// <summary>
        /// 修改标题
        /// </summary>
        private void Init()
        {
            // startdate, enddate and sfullname are read straight from PageParams. An empty
            // sfullname shows the fixed label 所辖分支机构 instead.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            // One title string feeds the form title, the hint label and the printed report name.
            string title = "组合品销售订单明细表";
            Form.Title = title;
            Form.hintLabel.Text = title;
            Form.printGrid.ReportName = title;
            // The order button's visibility checks only the sales-order query right, while
            // doLoadOrderBill also requires the buy-order right.
            Form.loadOrderBill.IsVisible = Limit.LIMIT_SALEORDER_QUERY;
        }
        #endregion

        #region 导出打印权限
        /// <summary>
        /// Export and print are gated by the REPORTCOMBSET_SUMORDERBILL limits rather than by
        /// general report limits.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_REPORTCOMBSET_SUMORDERBILL_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_REPORTCOMBSET_SUMORDERBILL_PRINT;
        }
        #endregion

        #region 交互事件
        /// <summary>
        /// 行进入
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        /// <summary>
        /// 查看订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoadOrderBill(object sender, EventArgs e)
        {
            // Without both query rights the click returns silently.
            if (!Limit.LIMIT_SALEORDER_QUERY || !Limit.LIMIT_BUYORDER_QUERY) return;//需同时具有销售订单和采购订单查询权限
            var row = Form.grid.SelectedRowData;
            // Rows with no selection or an empty billnumberid are ignored, so only rows tied to a
            // bill open one.
            if (row == null || string.IsNullOrEmpty(row.GetValue("billnumberid", ""))) return;
            // The bill is opened in audit mode from the grid's selected row.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        /// <summary>
        /// 行呈现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows flagged billover are drawn in red. A missing flag defaults to false.
            var m = (IHashObject)e.RowData;
            bool billover = m.GetValue("billover", false);
            if (billover) e.TextColor = "red";
        }
        /// <summary>
        /// 查看下单明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, EventArgs e)
        {
            // The pager's query is cloned so that edits in the input form do not change the grid's
            // current parameters.
            var q = Form.grid.Pager.QueryParams.Clone();
            var action = ObjectFactory.Create<PageAction>(typeof(CombinationSaleOrderBillInputAction));
            // notre = 1 asks the input page to finish through its Ok path instead of opening
            // another window. The current query is then copied in, so the form opens pre-filled.
            action.PageParams.Add("notre", "1");
            q.CopyTo(action.PageParams);
            action.ExecuteModal();
            // On Ok, the three header values are copied back, Init redraws the header, and the
            // grid is re-queried with the whole parameter set returned by the input form.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.PageParams;
                PageParams["startdate"] = data["startdate"];
                PageParams["enddate"] = data["enddate"];
                PageParams["sfullname"] = data["sfullname"];
                Init();
                GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
            };
        }
        /// <summary>
        /// 表格合计加载完成（合计值需要除以2）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            // Only these fifteen quantity and amount columns are halved. For example, a qty
            // summary of 200 becomes 100.
            string[] columnName = "qty,total,taxtotal,fhqty,fhtotal,fhtaxtotal,wfhqty,wfhtotal,wfhtaxtotal,bdhqty,bdhtotal,bdhtaxtotal,yzzqty,yzztotal,yzztaxtotal".Split(',');
            for (int i = 0; i < columnName.Length; i++)
            {
                // Summaries that are null, empty or "0" are skipped, so zero or missing totals are
                // left untouched.
                if (Form.grid.Columns[columnName[i]].SummaryValue != null && Form.grid.Columns[columnName[i]].SummaryValue.ToString() != "" && Form.grid.Columns[columnName[i]].SummaryValue.ToString() != "0")
                {
                    decimal val = Form.grid.Columns[columnName[i]].SummaryValue.Value;
                    Form.grid.Columns[columnName[i]].SummaryValue = val / 2;
                }
            }
        }
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoading(object sender, EventArgs e)
        {
        }
        #endregion

        #region 构造函数
        public CombinationSaleOrderBillAction(CombinationSaleOrderBillForm form) : base(form) { }
        public CombinationSaleOrderBillAction() { }
        #endregion

        #region 创建窗口
        /// <summary>
        /// The form layout is loaded from its gaml file, not built in code.
        /// </summary>
        protected override CombinationSaleOrderBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CombinationSaleOrderBillForm>("Vch/Combination/CombinationSaleOrderBill.gaml");
        }
        #endregion
    }
}
