/*
 * Shows bills alongside their WeChat Pay transaction, refund and fee data as a report page served
 * by WxAccountStatementServiceProxy, with the column set chosen by the "mode" page parameter.
 * While IsFirstLoad is true, InitPage sets the titles, hides the base info tree, and adds a Search
 * button, a view-bill button and a row double-click handler. Once a query has been confirmed,
 * later InitPage calls only reapply the grid template. Confirming the query dialog copies its
 * parameters into PageParams, reloads the current pager page and reselects the previous row. The
 * view-bill button and a row double-click follow the same steps: check the selected row, ask the
 * service whether its vchcode still exists, then open the bill read-only.
 */
using CarpaServer.Wx.Proxy;
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using System.Windows;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;
using CarpaClientScheme.Report;
using Galbenia.Windows.Common;
using CarpaClient;
using GraspControls;
namespace CarpaClient.Wx
{
    // 微信对账单
     public class WxAccountStatement : ReportPage<WxAccountStatementServiceProxy>
    {
        /// <summary>
        /// Read from PageParams on every access, defaulting to 0 when the key is absent; 0 shows
        /// both receipt and refund columns, 1 only receipt, 2 only refund, and any other value
        /// shows neither group.
        /// </summary>
        public int mode { get { return FormatData.GetHashObject<int>(PageParams, "mode", 0); } }
        public override string HelpFileName()
        {
            return "微信支付";
        }
        public override int Limit()
        {
            return 782;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.IsCanReport;
        }
        protected override IList<Column> AppendGridColumns()
        {
            // Clears the grid's current columns before the replacement list is built.
            MainForm.Grid.Columns.Clear();
            IList<Column> columns = new List<Column>();
            Column numberColumn = HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left, 0);
            numberColumn.Width = new DataGridLength(75);
            columns.Add(numberColumn);
            Column dateColumn = HHColumn.DateColumn("单据日期", "date", true, true);
            dateColumn.Width = new DataGridLength(70);
            columns.Add(dateColumn);
            Column saveDateColumn = HHColumn.DateTimeColumn("过账时间", "savedate", true, true);
            saveDateColumn.Width = new DataGridLength(80);
            columns.Add(saveDateColumn);
            columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            Column summaryColumn = HHColumn.MemoColumn("摘要", "summary", true, true);
            summaryColumn.Width = new DataGridLength(100);
            columns.Add(summaryColumn);
            Column commentColumn = HHColumn.MemoColumn("附加说明", "comment", true, true);
            commentColumn.Width = new DataGridLength(80);
            columns.Add(commentColumn);
            // The cast lets AllowExpand be turned off for the input column bound to inputno; it
            // throws InvalidCastException if EtypeColumn returns a column of another type.
            XWBaseInfoColumn inputColumn = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "制单人", "inputno", true, true, "*@#$%8", false);
            inputColumn.AllowExpand = false;
            columns.Add(inputColumn);
            columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
            columns.Add(HHColumn.DateTimeColumn("交易时间", "wxtradetime", true, true));
            columns.Add(HHColumn.TextColumn("微信订单号", "wxid", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("商户订单号", "wxtradid", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("交易状态", "wxtradestate", true, true, HorizontalAlignment.Left, 0));
            // For example, mode 1 adds only 收款金额, mode 2 adds the four refund columns, and mode 0
            // adds all five.
            if (mode == 1 || mode == 0)
            {
                columns.Add(HHColumn.MaxDitColumn("收款金额", "wxtradetotal", true, true));
            }
            if (mode == 2 || mode == 0)
            {
                columns.Add(HHColumn.TextColumn("微信退款单号", "wxrefundid", true, true, HorizontalAlignment.Left, 0));
                columns.Add(HHColumn.TextColumn("商户退款单号", "wxrefundtradid", true, true, HorizontalAlignment.Left, 0));
                columns.Add(HHColumn.MaxDitColumn("退款金额", "wxrefundtradetotal", true, true));
                columns.Add(HHColumn.TextColumn("退款状态", "wxrefundtradestate", true, true, HorizontalAlignment.Left, 0));
            }
            columns.Add(HHColumn.MaxDitColumn("手续费", "wxcounterfee", true, true));
            columns.Add(HHColumn.MaxDitColumn("费率", "wxrate", true, true));
            return columns;
        }
        /// <summary>
        /// Stays true until the query dialog is first confirmed, and selects which branch InitPage
        /// takes.
        /// </summary>
        private bool IsFirstLoad = true;
        protected override void InitPage()
        {
            // Setup is guarded so it runs once; running it again would add duplicate buttons and
            // attach a second handler to each event.
            if (IsFirstLoad)
            {
                Form.Title = "微信支付对账单";
                MainForm.BaseInfoTreeView.IsVisible = false;
                this.MainForm.PageTitle.Text = "微信支付对账单";
                MainForm.PrintReport.ReportName = "微信支付对账单";
                GraspButton SearchButton = new GraspButton();
                SearchButton.Text = "查询";
                SearchButton.Name = "Search";
                SearchButton.Click += new EventHandler(DoSearchClick);
                // Each button is registered with MainForm.Controls and also placed in the
                // BottomLeft area.
                MainForm.Controls.Add(SearchButton);
                MainForm.BottomLeft.Items.Add(SearchButton);
                GraspButton ReadBillButton = new GraspButton();
                ReadBillButton.Text = "查看单据";
                ReadBillButton.Name = "ReadBill";
                ReadBillButton.Click += new EventHandler(ViewBill);
                MainForm.Controls.Add(ReadBillButton);
                MainForm.BottomLeft.Items.Add(ReadBillButton);
                // 单据行双击事件
                MainForm.Grid.RowDoubleClick += new EventHandler(DoGridRowDoubleClick);
            }
            if (!IsFirstLoad)
            {
                // After a search, only the grid template is reapplied, so buttons and handlers are
                // not recreated.
                MainForm.Grid.OnApplyTemplate();
            }
        }
        //双击行事件
        private void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            // An empty data source, a failed CheckGridRow or a missing selected row each return
            // before any service call.
            if (MainForm.Grid.DataSource.Count <= 0)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            var rowdata = MainForm.Grid.SelectedRowData;
            if (rowdata == null)
            {
                return;
            }
            // The existence check is asynchronous, and the bill is opened in Browse mode inside
            // the callback, after CheckError has been given the result.
            Service.IsHasTheVchcode(rowdata.GetValue<Int32>("vchcode"),
                result =>
                {
                    UIUtils.CheckError(result, "该单据不存在，可能已经被删除！");
                    ShowBillHelper.ShowBill(rowdata, BillOpenState.Browse, null);
                }
            );
        }
        /// <summary>
        /// 查询点击事件
        /// </summary>
        private void DoSearchClick(object sender, EventArgs e)
        {
            WxAccountStatementQueryAction action = new WxAccountStatementQueryAction();
            action.Form.Ok += (s1, e1) =>
            {
                // Cleared before the refresh so later InitPage calls take the template-reapply
                // path instead of the one-time setup.
                IsFirstLoad = false;
                action.Parms.CopyTo(this.PageParams);
                // Row and page are captured before Refresh so the reload can return to them; for
                // example, row 3 on page 2 reloads page 2 and then passes 3 to SelectOldIndex.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = this.MainForm.Grid.Pager.PageIndex;
                MainForm.Refresh();
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
            // Shown modally; only Ok is handled, so the page is left unchanged if the dialog is
            // not confirmed.
            action.ExecuteModal();
        }
        //查看单据
        internal void ViewBill(object serder, EventArgs e)
        {
            // Same guards and service check as the double-click handler; being internal, other
            // classes in the assembly can call it.
            if (MainForm.Grid.DataSource.Count <= 0)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            var rowdata = MainForm.Grid.SelectedRowData;
            if (rowdata == null)
            {
                return;
            }
            Service.IsHasTheVchcode(rowdata.GetValue<Int32>("vchcode"),
                result =>
                {
                    UIUtils.CheckError(result, "该单据不存在，可能已经被删除！");
                    ShowBillHelper.ShowBill(rowdata, BillOpenState.Browse, null);
                }
            );
        }
    }
}
