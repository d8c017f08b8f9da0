/*
 * Shows a detail ledger report with fixed columns for date, bill number, product, warehouse,
 * partner, handler, batch, quantity and cost, and lets the user open the bill behind a row.
 * AppendGridColumns sets grid config 1082 and adds the columns, some of them only under certain
 * SysData or SysCon settings. InitPage sets the titles, adds a 查看单据 button and runs DoCostLimit.
 * It also hooks the grid's double-click and Loaded events.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using GraspControls;
using CarpaServer.Common.Proxy;
using CarpaClient.BillRunner;
namespace CarpaClient.Report
{
    public class PstutasDetail : CarpaClientScheme.Report.ReportPage<PstutasDetailServiceProxy>
    {
        public override int Limit()
        {
            return 314;
        }


        protected override IList<Column> AppendGridColumns()
        {
            var tb = (DataGrid)base.MainForm.Grid;
            tb.ConfigID = 1082;

            IList<Column> columns = new List<Column>();
             
            columns.Add(HHColumn.DateColumn("日期", "date", true, true));//日期
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));//单据号
            columns.Add(HHColumn.TextColumn("摘要", "summary", true, true));//摘要
           
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));//商品
            //连锁多点 显示 库位
            if (SysData.TraDevVersion == 4)
            {
                // The kw column appears only when TraDevVersion is 4, and the stock-location
                // column appears only when SysCon.UseStockLocation is on. Both sit next to the
                // warehouse column.
                columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid"));
            }
            columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));//仓库
            if (SysCon.UseStockLocation)
                columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true));//库位



            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));//往来单位
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));//业务员
            columns.Add(HHColumn.DateColumn("生产日期", "prodate", true, true));//生产日期
            columns.Add(HHColumn.TextColumn("批号", "blockno", true, true));//批号
            columns.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));//有效期至
            columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));//数量
            // Unit cost is computed as total/qty, so total 120 over qty 8 gives 15.
            // DitDefInfo.DitPrice is passed along with the expression.
            columns.Add(HHColumn.ExpressionNumberColumn("成本单价", "price", "total/qty", DitDefInfo.DitPrice, "price", true, false, true));//成本单价
            columns.Add(HHColumn.TotalColumn("成本金额", "total", true, true));//成本金额
 
            return columns;
        }

        protected override void InitPage()
        {
            base.Form.Title = "赠品明细账本";

            //显示“查看单据”按钮
            MainForm.PageTitle.Text = Form.Title;
            MainForm.PrintReport.ReportName = Form.Title;

            // The button is added to the form's controls and to the BottomLeft bar. Clicking it
            // runs the same DoBillView as a row double-click.
            GraspButton btnSee = new GraspButton();
            btnSee.Text = "查看单据";
            btnSee.Name = "BillView";
            btnSee.Click += this.DoBillView;
            MainForm.Controls.Add(btnSee);
            MainForm.BottomLeft.Items.Add(btnSee);

            // The cost columns are handled once, while the page is set up, and not on each data
            // bind.
            DoCostLimit();
            
            MainForm.Grid.RowDoubleClick += DoBillView;
            MainForm.Grid.Loaded += Grid_Loaded;
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Collapse, distributing and grouping are switched on only after the grid has loaded.
            MainForm.Grid.AllowCollapse = true;
            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
        }

        internal void DoBillView(object sender, EventArgs e)
        {
            // With no row selected the index is -1 and nothing opens. Otherwise the selected row's
            // data goes to ShowBillHelper in view state.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.View);
        }


        internal void DoCostLimit()
        {
            // When LimitUtils.Limit(403, ReadCost, 0) is false, the price and total fields are
            // passed to ReplaceToMack.
            if (!LimitUtils.Limit(403, OperatorLimit.ReadCost, 0))
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "price", "total" });
            }
        }
    }
}
