/*
 * A two-mode report selected by the PageParams key "cmode". In "B" mode it lists per-product
 * purchase, sales, tax, cost, profit, stock and visit-count aggregates. In "P" mode it lists
 * document rows for one product. Any other value produces no columns. In B mode a double click or
 * the detail button opens a new instance of this page in P mode for the selected product. In P
 * mode a double click or the show-bill button opens the selected document, and a dropdown filter
 * reloads the page with a row filter. Before each bind, the cost and sale columns for the current
 * mode are masked through ReportCommon and the header labels are updated from PageParams.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaClient.Report;
using CarpaClient;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using GraspControls;


namespace CarpaClient.Report
{
    public class BtypePtypeDetail : ReportPage<BtypePtypeDetailServiceProxy>
    {                      

        /// <summary>
        /// Reads "cmode" on every access and gives an empty string when the key is absent, so
        /// changing PageParams changes the mode seen by later calls.
        /// </summary>
        private string cMode { get { return PageParams.GetValue<string>("cmode", ""); } }        
        public override int Limit() { return 531; }

        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 1212;

            List<Column> cols = new List<Column>();

            // An unmatched mode falls through both cases and returns an empty column list.
            switch (PageParams.GetValue<string>("cmode", ""))
            {
                case "B":
                    cols.Add(HHColumn.PtypeColumn("pusercode,pfullname", "商品编号,商品全名", "ptypeid", true, true, "*@#$%8", false));
                    cols.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
                    cols.Add(HHColumn.QtyColumn("进货数量", "bqty", true, true));
                    cols.Add(HHColumn.TotalColumn("进货金额", "bdiscounttotal", true, true));
                    cols.Add(HHColumn.TotalColumn("进货税额", "btaxtotal", true, true));
                    cols.Add(HHColumn.TotalColumn("进货价税合计", "btax_total", true, true));
                    cols.Add(HHColumn.CentRateColumn("进货比重(%)", "proportion", true, true));
                    cols.Add(HHColumn.QtyColumn("销售数量", "sqty", true, true));
                    cols.Add(HHColumn.TotalColumn("销售金额", "discounttotal", true, true));
                    cols.Add(HHColumn.TotalColumn("销售税额", "staxtotal", true, true));
                    cols.Add(HHColumn.TotalColumn("销售价税合计", "stax_total", true, true));
                    cols.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
                    // The profit is computed per row from the expression; for example
                    // discounttotal 100, costtotal 70 and feetotal 5 give 25.
                    cols.Add(HHColumn.ExpressionNumberColumn("利润", "grossprofit", "discounttotal-costtotal-feetotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
                    // Depends on grossprofit above; with profit 25 on discounttotal 100 the rate
                    // is 25/100*100 = 25.
                    cols.Add(HHColumn.ExpressionNumberColumn("利润率(%)", "grossprofitrate", "grossprofit/discounttotal*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
                    cols.Add(HHColumn.QtyColumn("库存数量", "stockqty", true, true));
                    cols.Add(HHColumn.TotalColumn("库存金额", "stocktotal", true, true));
                    cols.Add(HHColumn.NumberColumn("消费笔数", "scount", true, true));
                    cols.Add(HHColumn.NumberColumn("消费天数", "sdate", true, true));
                    cols.Add(HHColumn.NumberColumn("统计天数", "querydays", true, true));
                    break;
                case "P":
                    cols.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
                    cols.Add(HHColumn.DateColumn("日期", "date", true, true));
                    cols.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                    cols.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    cols.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));                  
                    // The warehouse-position column is added only when SysData.TraDevVersion is 4,
                    // so the later columns shift position in that case.
                    if (SysData.TraDevVersion == 4)
                    {
                        cols.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
                    }
                    cols.Add(HHColumn.QtyColumn("进货数量", "bqty", true, true));
                    cols.Add(HHColumn.QtyColumn("退货数量", "thqty", true, true));
                    cols.Add(HHColumn.PriceColumn("进货单价", "bprice", true, true));
                    cols.Add(HHColumn.TotalColumn("进货金额", "bdiscounttotal", true, true));
                    cols.Add(HHColumn.TotalColumn("进货税额", "btaxtotal", true, true));
                    cols.Add(HHColumn.TotalColumn("进货价税合计", "btax_total", true, true));
                    cols.Add(HHColumn.QtyColumn("销售数量", "sqty", true, true));
                    // The sale price is derived rather than stored; for example stotal 120 over
                    // sqty 4 shows 30.
                    cols.Add(HHColumn.ExpressionNumberColumn("销售单价", "ssprice", "stotal/sqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
                    cols.Add(HHColumn.TotalColumn("销售金额", "stotal", true, true));
                    cols.Add(HHColumn.TotalColumn("销售税额", "staxtotal", true, true));
                    cols.Add(HHColumn.TotalColumn("销售价税合计", "stax_total", true, true));
                    cols.Add(HHColumn.TotalColumn("利润", "sprototal", true, true));
                    cols.Add(HHColumn.NumberColumn("在库天数", "zkday", true, true));
                    break;
            }

            return cols;
        }

        //业务逻辑
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // Any mode other than "B" or "P" ignores the double click.
            if (cMode == "B") DoDetailClick(sender, e);
            else if (cMode == "P") DoShowBilllClick(sender, e);
        }

        private void DoDetailClick(object sender, EventArgs e)
        {
            var vinfo = MainForm.Grid.SelectedRowData;
            if (vinfo == null || MainForm.Grid.SelectedRowIndex < 0) return;
            // Checks this page's own limit number, 531, as returned by Limit().
            UIUtils.CheckError(!LimitUtils.Limit(this.Limit(), OperatorLimit.Selects));
            var o = new HashObject();
            // Copies the current conditions into a separate object, so setting the P-mode keys
            // leaves this page's PageParams unchanged.
            PageParams.CopyTo(o);
            // Switching the new instance to "P" with a single ptypeid makes it list that product's
            // document rows instead of aggregates.
            o["cmode"] = "P";
            o["ptypeid"] = vinfo.GetValue<string>("ptypeid", "");
            o["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", vinfo.GetValue<string>("ptypeid"), "pfullname").ToString();
            o["operator"] = UserInfo.UserID;
            var act = new CarpaClient.Report.BtypePtypeDetail();
            // The new page's PageParams are filled before ExecuteMDI, so its AppendGridColumns and
            // InitPage already see cmode "P".
            o.CopyTo(act.PageParams);
            act.ExecuteMDI();
        }

        private void DoShowBilllClick(object sender, EventArgs e)
        {
            // Only an index of -1 stops the action here; the selected row data is used without a
            // null check.
            if (MainForm.Grid.SelectedRowIndex == -1) return;
            var row = MainForm.Grid.SelectedRowData;
            // Rewrites vchcode in the selected row's own data as an int before the row is passed
            // to the bill viewer.
            row["vchcode"] = row.GetValue<int>("vchcode");
            ShowBillHelper.ShowBill(row, BillOpenState.Open);
        }
        
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = true; //允许列拖动
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            CheckLimit();
            // The header labels are refreshed from PageParams on each bind, so they follow
            // conditions changed before a refresh.
            MainAction.UpdateLable(PageParams);
        }

        private void CheckLimit()
        {
            // The cost mask list depends on the mode because the two modes bind different column
            // keys; P mode adds the purchase price and uses sprototal for profit.
            if (PageParams.GetValue<string>("cmode", "") == "B")
                ReportCommon.ReplaceCostToMack(MainForm.Grid, new string[] { "bdiscounttotal","btaxtotal","btax_total","costtotal", "grossprofit","grossprofitrate", "stocktotal" });
            else
                ReportCommon.ReplaceCostToMack(MainForm.Grid, new string[] { "bdiscounttotal", "btaxtotal", "btax_total", "sprototal", "bprice" });

            // The sale mask list follows the same split; in P mode the derived ssprice is masked
            // along with stotal.
            if (PageParams.GetValue<string>("cmode", "") == "B")
                ReportCommon.ReplaceSaleToMack(MainForm.Grid, new string[] { "discounttotal", "staxtotal", "stax_total", "grossprofit", "grossprofitrate" });
            else
                ReportCommon.ReplaceSaleToMack(MainForm.Grid, new string[] { "stotal", "staxtotal", "stax_total", "ssprice" });
        }

        internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows without data are skipped.
            var Row = (IHashObject)e.RowData;
            if (Row == null) return;
            var rowfontcolor = Row.GetValue<string>("rowfontcolor");
            // Only the exact value "T" turns the row text red. The handler is attached only in B
            // mode.
            if (rowfontcolor == "T")
            {
                e.TextColor = "red";
            }
        }

        internal void DoFilterChange(object sender, EventArgs e)
        {
            var filter = "";
            var weekDayEdit = MainForm.FindControl<DropDownEdit>("Filter");
            // Index 0 ("show all") gives an empty filter. Any other index keeps only rows whose
            // rowfontcolor is 'F'.
            string weekstr = weekDayEdit.SelectedIndex == 0 ? "" : "rowfontcolor = 'F'";
            if (weekstr != "")
                filter = filter != "" ? filter + " and " + weekstr : weekstr;
            // The filter is stored in PageParams so the refresh below sends it with the other
            // conditions.
            PageParams["filter"] = filter;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            var pageIndex = MainForm.Grid.Pager.PageIndex;
            // Reloads the same page with the new filter, then reselects the old row and gives
            // focus back to the dropdown.
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }

        public override string HelpFileName()
        {
            return "单位进货销售分析";
        }

        //初使化页面
        protected override void InitPage()
        {
            // The title, the buttons and the row coloring all depend on the mode read when the
            // page is initialized.
            Form.Title = cMode == "B" ? "单位商品明细" : "商品明细";
            MainForm.PageTitle.Text = Form.Title;

            if (cMode == "B")
            {
                var Details = new GraspButton { Text = "商品明细", Name = "Details" };
                Details.Click += DoDetailClick;
                MainForm.Controls.Add(Details);
                MainForm.BottomLeft.Items.Add(Details);
                MainForm.Grid.RowRendering += DoRowRendering;
            }
            else
            {
                // The item order sets the index that DoFilterChange tests: "All" is index 0 and
                // "F" is index 1.
                var Filter = new DropDownEdit { Label = "红冲过滤" ,Name="Filter",SelectedIndex=0,DropDownStyle=DropDownStyle.DropDownList};
                Filter.Change += DoFilterChange;
                Filter.Items.Add(new ListItem { Text = "全部显示", Value = "All" });
                Filter.Items.Add(new ListItem { Text = "不显示红冲单据", Value = "F" });
                MainForm.Controls.Add(Filter);
                MainForm.ThirdRight.Items.Add(Filter);

                var ShowBill = new GraspButton { Text = "查看单据", Name = "ShowBill" };
                ShowBill.Click += DoShowBilllClick;
                MainForm.Controls.Add(ShowBill);
                MainForm.BottomLeft.Items.Add(ShowBill);
            }

            // These grid handlers are attached in both modes; DoRowDoubleClick chooses its action
            // by cMode at the time of the click.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }

    }
}
