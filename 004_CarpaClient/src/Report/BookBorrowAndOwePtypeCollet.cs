/*
 * Shows a flat report grid where each row carries a voucher's date, voucher type, number, comment,
 * unit, product and quantity, loaded through the ReportPage base with
 * BookBorrowAndOwePtypeServiceProxy. InitPage sets the title and hides the base-info tree, and
 * reuses the previous report's filter. It also adds a button that opens the selected row's bill
 * and routes row double-click to the same handler. DoLoaded then puts the grid in report mode 0
 * and turns on distributing, grouping and collapsing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaClient;

namespace CarpaClient.Report
{
    /// <summary>
    /// 借欠商品汇总表
    /// </summary>
    public class BookBorrowAndOwePtypeCollet : ReportPage<BookBorrowAndOwePtypeServiceProxy>
    {
        public override int Limit()
        {
            int limit = 314;
            return limit;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Runs the base setup first, then forces a flat (non-tree) grid and selects grid
            // configuration 1213. AppendGridColumns calls this again, so both settings are in
            // place whenever the columns are built.
            this.MainAction.isTree = false;
            MainForm.Grid.ConfigID = 1213;
        }

        protected override IList<Column> AppendGridColumns()
        {
            this.Initialize();

            IList<Column> result = new List<Column>();

            result.Add(HHColumn.DateColumn("日期", "date", true, true));
            result.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            result.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            result.Add(HHColumn.TextColumn("摘要", "comment", true, true));

            result.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            result.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            result.Add(HHColumn.QtyColumn("数量", "qty", true, true));

            return result;
        }

        /// <summary>
        /// 重置PageParams，否则第二次打开进来还是之前传的商品
        /// </summary>
        public void InitParam()
        {
            // Looks up the product's full name in the base-info cache by the current ptypeid and
            // writes it to pfullname, so the shown name follows the product that was passed in.
            this.PageParams["pfullname"] = ((object)AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<string>("ptypeid"), "pfullname")).ToString();
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoShowBill(object sender, EventArgs e)
        {
            // CheckGridRow must pass before the selected row is handed to ShowBillHelper in report
            // open state; otherwise nothing opens.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }

            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.Report);
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            this.DoShowBill(sender, e);
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(object sender, EventArgs e)
        {
            ReportCommon.SetReportMode(MainForm.Grid, 0);

            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
            MainForm.Grid.AllowCollapse = true;
        }

        public override string HelpFileName()
        {
            return "借欠商品汇总表";
        }

        protected override void InitPage()
        {
            base.Form.Title = "借欠明细账本";
            MainForm.PageTitle.Text = base.Form.Title;

            //去掉树
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;

            //上一个报表的过滤条件
            ReportCommon.ReadFilter(MainForm);

            //查看单据
            GraspButton showBill = new GraspButton();
            showBill.Text = "查看单据";
            showBill.Name = "ShowBill";
            // The button and row double-click both end in DoShowBill, so its row check covers both
            // paths.
            showBill.Click += new EventHandler(DoShowBill);
            MainForm.Controls.Add(showBill);
            MainForm.BottomLeft.Items.Add(showBill);

            MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            MainForm.Loaded += new EventHandler(DoLoaded);
        }
    }
}
