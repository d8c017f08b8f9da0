/*
 * Builds the retail goods ledger report on the generic report page bound to
 * BookResaleGoodsServiceProxy. The AppendGridColumns override defines a flat list of bill and
 * goods columns. The InitPage override sets the titles, hides the base-info tree, shows the date
 * range and goods filter from page parameters, and wires a button and row double-clicks to open
 * the selected bill. The grid's distributing, grouping and collapse options are switched on only
 * once the form raises Loaded.
 */
using CarpaClient;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using SelneFen;
using SelneFen.Common;
using SelneFen.Report;
using CarpaClientScheme.Report;
using CarpaServer;
using CarpaServer.Report.Proxy;
using GraspControls;
using CarpaServer.Common.Proxy;

namespace SelneFen.Report
{
	/// <summary>
	/// 零售商品明细账本
	/// </summary>
	public class BookResaleGoods : CarpaClientScheme.Report.ReportPage<BookResaleGoodsServiceProxy>
	{
        /// <summary>
        /// Gives the base page a fixed value; nothing else in this class reads it.
        /// </summary>
        public override int Limit()
        {
            int returnValue = 314;
            return returnValue;
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 私有方法--------------------------------------------------------------------------------
        //包括列定义
        protected override System.Collections.Generic.IList<Column> AppendGridColumns()
        {
            // Clears the main action's tree flag before any columns are built.
            MainAction.isTree = false;

            MainForm.Grid.ConfigID = 1507;
            var columns = new List<Column>();
            columns.Add(CarpaClient.Common.HHColumn.DateColumn("单据日期", "date"));
            columns.Add(CarpaClient.Common.HHColumn.VchTypeColumn("vfullname", "", "vchtype"));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("单据编号", "number"));
            columns.Add(CarpaClient.Common.HHColumn.PtypeColumn("pusercode,pfullname,unit1", "商品编号,商品全名,基本单位", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(CarpaClient.Common.HHColumn.QtyColumn("数量", "qty"));
            // The secondary-unit quantity column passes true as its last argument only when
            // SysData.TraDevVersion equals 1.
            columns.Add(CarpaClient.Common.HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1));
            // Price is derived per row from total/qty, so a row with total 100 and qty 4 shows 25.
            columns.Add(CarpaClient.Common.HHColumn.ExpressionNumberColumn("单价", "price", "total/qty", DitDefInfo.DitPrice, "price"));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("金额", "total"));
            // The discounted price follows the same rule from discounttotal/qty, so it stays
            // consistent with the discounted amount column.
            columns.Add(CarpaClient.Common.HHColumn.ExpressionNumberColumn("折后单价", "discountprice", "discounttotal/qty", DitDefInfo.DitPrice, "price"));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("折后金额", "discounttotal"));


            return columns;
        }
        #endregion--------------------------------------------------------------------------------

        #region 事件__________________________________________________________________________________________

        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoShowBill(object sender, EventArgs e)
        {
            // Returns early when the grid row check fails, so ShowBill never runs without passing
            // it.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
                return;
            // Opens the bill behind the selected row in Update state.
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.Update);
        }

		private void DoGridDoubleClick(object sender, EventArgs e)
		{
			// Double-clicking a row takes the same path as the button, including the row check.
			DoShowBill(sender,e);
		}

        private void DoLoaded(object sender, EventArgs e)
        {
            // Set in the Loaded handler, so these options apply only after the form has loaded.
            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
            MainForm.Grid.AllowCollapse = true;
        }
        
        #endregion __________________________________________________________________________________________
        #region "Help Logic"
        public override String HelpFileName()
        {
            return "零售商品明细账本";
        }
        #endregion

        protected override void InitPage()
        {
            Form.Title = "零售商品明细账本";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;
            // The label joins the begindate and enddate page parameters, so "A" and "B" display as
            // "A 至 B".
            var days = new TextLabel
            {
                Label = "查询时间:",
                Width = 200,
                Name = "searchTime",
                Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begindate"), PageParams.GetValue<string>("enddate")),
            };
            // Each control is registered in MainForm.Controls and also placed in a layout area.
            MainForm.Controls.Add(days);

            MainForm.SecondLeft.Items.Add(days);

            TextLabel ptypeLable = new TextLabel();
            ptypeLable.Label = "商    品:";
            ptypeLable.Name = "PtypeLable";
            ptypeLable.Width = 180;
            ptypeLable.LabelAlignLength = 4;
            // Shows "全部商品" when no pfullname page parameter is given.
            ptypeLable.Text = PageParams.GetValue<string>("pfullname", "全部商品");
            MainForm.Controls.Add(ptypeLable);
            MainForm.ThirdLeft.Items.Add(ptypeLable);
            MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

            var showBill = new GraspButton { Text = "查看单据", Name = "ShowBill", };
            showBill.Click += DoShowBill;
            MainForm.Controls.Add(showBill);
            MainForm.BottomLeft.Items.Add(showBill);

			// Handlers are attached on every InitPage call, so running it twice would open a bill
			// twice per click.
			MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
            MainForm.Loaded += DoLoaded;
        }
	}
}
