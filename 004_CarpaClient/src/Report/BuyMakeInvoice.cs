/*
 * Shows a purchase or sales invoicing report, picking the purchase variant when the "cmode" page
 * parameter is "B" and the sales variant when it is "S". InitPage sets the title, adds two header
 * labels, three filter dropdowns and two buttons, and wires the grid events. Each filter handler
 * or the condition dialog writes values into PageParams, the state shared by every handler. It
 * then refreshes the pager's current page and restores the previously selected row. Before every
 * data bind, CheckLimit may pass the amount columns to ReportCommon.ReplaceToMack.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaClient;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaClient.BillRunner;
using CarpaClient.Common;

namespace CarpaClient.Report
{
    public class BuyMakeInvoice : ReportPage<BuyMakeInvoiceServiceProxy>
    {
        /// <summary>
        /// 页面权限编号
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            // Starts at 0, so a "cmode" other than "B" or "S", including a missing one, returns 0
            // as the page limit number.
            int limit = 0;
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "B":
                    limit = 211;
                    break;
                case "S":
                    limit = 238;
                    break;
            }
            return limit;
        }

        #region 子页面集的方法绑定

        /// <summary>
        /// 动态追加grid的列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Sets the report to a flat list before the columns are built.
            MainAction.isTree = false;
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "B":
                    // The grid config ID follows the mode; for any other "cmode" the ConfigID is
                    // left as it was.
                    MainForm.Grid.ConfigID = 209;
                    break;
                case "S":
                    MainForm.Grid.ConfigID = 237;
                    break;
            }
            var columns = new List<Column>();
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            columns.Add(HHColumn.TextColumn("单据号", "vchcode", false, true));
            columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
            // The third argument is true only when TraDevVersion is DistributionSell, so this
            // column's setting depends on the edition.
            columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == (int)TraDevVersion.DistributionSell, true));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TotalColumn("价税合计", "total", true, true));
            columns.Add(HHColumn.TotalColumn("开票金额", "invoicetotal", true, true));
            columns.Add(HHColumn.TotalColumn("未开票金额", "uninvoicetotal", true, true));
            // The "rowfontcolor" value travels with each row so DoRowRendering can read it; the
            // third argument is false, unlike most columns.
            columns.Add(HHColumn.TextColumn("red", "rowfontcolor", false, true));
            // As with the pieces column, the third argument is true only for the Wholesale
            // edition.
            columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == (int)TraDevVersion.Wholesale, true));
            return columns;
        }

        /// <summary>
        /// Grid行渲染
        /// </summary>
        void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            var rowData = e.RowData;
            if (rowData == null)
            {
                return;
            }
            // Only the exact value "T" turns the row text red; any other value, including null,
            // keeps the default colour.
            var colorLag = rowData.GetValue<string>("rowfontcolor");
            if (colorLag == "T")
            {
                e.TextColor = "red";
            }
        }

        /// <summary>
        /// 在绑定之前处理事件
        /// </summary>
        void DoBeforeBind(object sender, EventArgs e)
        {
            // Hooked to BeforeDataBind in InitPage, so the check runs before each bind, not once
            // per page.
            CheckLimit();
        }
        #endregion

        /// <summary>
        /// 条件
        /// </summary>
        void DoConditionQuery(object sender, System.EventArgs e)
        {
            var conAction = new BuyMakeInvoiceCondAction();
            new InputMode();
            conAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                var result = conAction.result;
                // Writes the page's own mode into the dialog result before CopyTo, so copying the
                // result into PageParams keeps "cmode" as it was.
                result["cmode"] = PageParams.GetValue<string>("cmode");
                result.CopyTo(PageParams);
                // Keeps the dropdown in step with the dialog; kpmode values 0, 1 and 2 match item
                // indexes 0, 1 and 2 in KpMode.
                MainForm.FindControl<DropDownEdit>("KpMode").SelectedIndex = PageParams.GetValue<int>("kpmode");
                // Row and page are captured before the refresh so the callback can reselect the
                // same row index on the same page, e.g. row 5 of page 3.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, delegate
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
            // The Ok handler is attached above, before the dialog is shown modally.
            conAction.ExecuteModal();
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        void DoOpenBill(object sender, System.EventArgs e)
        {
            // Returns early when CheckGridRow reports no usable row, so SelectedRowData is only
            // read after that check passes.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }
            var rowData = MainForm.FindControl<XWGrid>("Grid").SelectedRowData;
            // Opens the selected row's bill in browse state; the grid's double-click also reaches
            // this handler.
            ShowBillHelper.ShowBill(rowData, BillOpenState.Browse);
        }

        /// <summary>
        /// 开票状态
        /// </summary>
        void DostatusType(object sender, System.EventArgs e)
        {
            // This handler writes all three filters, whereas DoRedFilter and DoBillType leave
            // "kpmode" at its last stored value.
            PageParams["kpmode"] = Form.FindControl<DropDownEdit>("KpMode").Value;
            PageParams["vchtype"] = Form.FindControl<DropDownEdit>("BillType").Value;
            PageParams["redfilter"] = Form.FindControl<DropDownEdit>("RedFilter").Value;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            // Refreshes the current page rather than page one, then reselects the old row index
            // and returns focus to the dropdown that changed.
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, delegate()
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("KpMode").Focus();
            });
        }

        /// <summary>
        /// 红冲过滤
        /// </summary>
        void DoRedFilter(object sender, System.EventArgs e)
        {
            // Only "redfilter" and "vchtype" are refreshed here, taken from the current dropdown
            // values.
            PageParams["redfilter"] = Form.FindControl<DropDownEdit>("RedFilter").Value;
            PageParams["vchtype"] = Form.FindControl<DropDownEdit>("BillType").Value;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, delegate()
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("RedFilter").Focus();
            });
        }

        /// <summary>
        /// 单据类型
        /// </summary>
        void DoBillType(object sender, System.EventArgs e)
        {
            // Same as DoRedFilter apart from the control that gets focus back after the refresh.
            PageParams["vchtype"] = Form.FindControl<DropDownEdit>("BillType").Value;
            PageParams["redfilter"] = Form.FindControl<DropDownEdit>("RedFilter").Value;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, delegate()
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("BillType").Focus();
            });
        }

        protected override void InitPage()
        {
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "B":
                    Form.Title = "进货开票查询";
                    break;
                case "S":
                    Form.Title = "销售开票查询";
                    break;
            }
            // The labels are created empty; Grid_Loaded finds them by the names "DataLable" and
            // "BtypeLable", so those names must stay in sync.
            var lb1 = new TextLabel();
            lb1.Label = "查询时间:";
            lb1.Name = "DataLable";
            lb1.Width = 300;
            Form.Controls.Add(lb1);
            MainForm.SecondLeft.Items.Add(lb1);
            var lb2 = new TextLabel();
            lb2.Label = "往来单位:";
            lb2.Name = "BtypeLable";
            lb2.Width = 300;
            Form.Controls.Add(lb2);
            MainForm.ThirdLeft.Items.Add(lb2);

            var KpMode = new GraspDropDownEdit();
            KpMode.DropDownStyle = DropDownStyle.List;
            KpMode.Name = "KpMode";
            KpMode.Label = "开票状态";
            // The initial index comes from "kpmode"; item values 0 to 2 equal their indexes, so a
            // stored index and a selected value mean the same thing.
            KpMode.SelectedIndex = PageParams.GetValue<int>("kpmode");
            KpMode.Change += new System.EventHandler(DostatusType);
            KpMode.Items.Add(new ListItem() { Text = "所有单据", Value = 0 });
            KpMode.Items.Add(new ListItem() { Text = "未完单据", Value = 1 });
            KpMode.Items.Add(new ListItem() { Text = "已完单据", Value = 2 });
            MainForm.Controls.Add(KpMode);
            MainForm.ThirdRight.Items.Add(KpMode);

            var RedFilter = new GraspDropDownEdit();
            RedFilter.DropDownStyle = DropDownStyle.List;
            RedFilter.Name = "RedFilter";
            RedFilter.Label = "红冲过滤";
            // Red filter and bill type both start at index 0, the "all" entry.
            RedFilter.SelectedIndex = 0;
            RedFilter.Change += new System.EventHandler(DoRedFilter);
            RedFilter.Items.Add(new ListItem() { Text = "所有单据", Value = 0 });
            RedFilter.Items.Add(new ListItem() { Text = "不包含红冲单据", Value = 1 });
            RedFilter.Items.Add(new ListItem() { Text = "只显示红冲单据", Value = 2 });
            MainForm.Controls.Add(RedFilter);
            MainForm.ThirdRight.Items.Add(RedFilter);

            var BillType = new GraspDropDownEdit();
            BillType.DropDownStyle = DropDownStyle.List;
            BillType.Name = "BillType";
            BillType.Label = "单据类型";
            BillType.SelectedIndex = 0;
            BillType.Change += new System.EventHandler(DoBillType);
            // The "all" entry's value is an empty string, while every other entry holds an integer
            // bill type.
            BillType.Items.Add(new ListItem() { Text = "全部", Value = string.Empty });
            // Any mode other than "B" gets the sales list below.
            if (PageParams.GetValue<string>("cmode") == "B")
            {
                BillType.Items.Add(new ListItem() { Text = "进货单", Value = (int)MyVchTypeB.PurchaseIn });
                BillType.Items.Add(new ListItem() { Text = "进货退货单", Value = (int)MyVchTypeB.PurchaseOut });
                //未建模的单据不在列表显示
                if (!SysData.FINANCE)
                {
                    BillType.Items.Add(new ListItem() { Text = "借转进货单", Value = (int)MyVchTypeB.RcvOnBorrow });
                }
                BillType.Items.Add(new ListItem() { Text = "受托结算单", Value = (int)MyVchTypeB.ConsignSettle });
                BillType.Items.Add(new ListItem() { Text = "进货换货单", Value = (int)MyVchTypeB.PurchaseChange });
                // The two franchise delivery bills are added only when MenType is DistBranch.
                if (SysData.MenType == (int)MenType.DistBranch)
                {
                    BillType.Items.Add(new ListItem() { Text = "加盟店配送退货单", Value = (int)MyVchTypeB.DistributionReturn });
                    BillType.Items.Add(new ListItem() { Text = "加盟店配送收货入库单", Value = (int)MyVchTypeB.DistributionIn });
                }
            }
            else
            {
                BillType.Items.Add(new ListItem() { Text = "销售单", Value = (int)MyVchTypeB.Sale });
                BillType.Items.Add(new ListItem() { Text = "销售退货单", Value = (int)MyVchTypeB.SaleReturn });
                //未建模的单据不在列表显示
                if (!SysData.FINANCE)
                {
                    BillType.Items.Add(new ListItem() { Text = "借转销售单", Value = (int)MyVchTypeB.OutOnBorrow });
                }
                BillType.Items.Add(new ListItem() { Text = "委托结算单", Value = (int)MyVchTypeB.SaleSettle });
                BillType.Items.Add(new ListItem() { Text = "销售换货单", Value = (int)MyVchTypeB.SellingChange });
                // The group-kit sales bill is offered only in the Standard and Production
                // editions.
                if (SysData.TraDevVersion == (int)TraDevVersion.Standard ||
                    SysData.TraDevVersion == (int)TraDevVersion.Production)
                {
                    BillType.Items.Add(new ListItem() { Text = "组合套件销售单", Value = (int)MyVchTypeB.GroupKitSale });
                }
                // The sales-side franchise bills need MenType DistAlliance, unlike the DistBranch
                // check on the purchase side.
                if (SysData.MenType == (int)MenType.DistAlliance)
                {
                    BillType.Items.Add(new ListItem() { Text = "加盟店配送单", Value = (int)MyVchTypeB.DistributionSale });
                    BillType.Items.Add(new ListItem() { Text = "加盟店配送退货入库单", Value = (int)MyVchTypeB.DistributionReturnIn });
                }
            }
            MainForm.Controls.Add(BillType);
            MainForm.ThirdRight.Items.Add(BillType);
            //条件查询
            var ConditionQuery = new GraspButton();
            ConditionQuery.Text = "查询条件";
            ConditionQuery.Name = "ConditionQuery";
            ConditionQuery.Click += new System.EventHandler(DoConditionQuery);
            MainForm.Controls.Add(ConditionQuery);
            MainForm.BottomLeft.Items.Add(ConditionQuery);
            //查看单据
            var openBill = new GraspButton();
            openBill.Text = "查看单据";
            openBill.Name = "openBill";
            openBill.Click += new System.EventHandler(DoOpenBill);
            MainForm.Controls.Add(openBill);
            MainForm.BottomLeft.Items.Add(openBill);

            // Double-clicking a row shares DoOpenBill with the button, so both paths do the same
            // row check.
            MainForm.Grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(DoRowRendering);
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.RowDoubleClick += new EventHandler(DoOpenBill);
            // Header labels are filled once the grid has loaded, from whatever PageParams then
            // hold.
            MainForm.Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Shows the date range as the two stored date strings joined by " 至 ", e.g.
            // "2020-01-01 至 2020-01-31".
            MainForm.FindControl<TextLabel>("DataLable").Text = PageParams.GetValue<string>("begindate") +" 至 "+PageParams.GetValue<string>("enddate");
            // When "btypeid" is absent, "00000" is used as the key for the cache lookup of
            // "bfullname"; the result is converted with ToString.
            MainForm.FindControl<TextLabel>("BtypeLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", PageParams.GetValue<string>("btypeid", "00000"), "bfullname").ToString();
            // Sets AllowDistributing on the grid once it has loaded.
            MainForm.Grid.AllowDistributing = true;
        }

        private void CheckLimit()
        {
            // Only purchase mode is checked; in sales mode this method never changes the grid.
            var cmode = PageParams.GetValue<string>("cmode");
            if (cmode == "B" && !LimitUtils.Limit(403, OperatorLimit.TraPricMod))
            {
                // Runs when the operator fails the 403 / TraPricMod limit check, passing the
                // "total" and "uninvoicetotal" columns to ReplaceToMack; "invoicetotal" is not in
                // the list.
                ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "total", "uninvoicetotal" });
            }
        }
    }
}
