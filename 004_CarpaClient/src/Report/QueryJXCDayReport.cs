/*
 * Builds a daily purchase, sales and inventory report page on top of the generic report page.
 * InitPage adds header labels, a filter drop-down and a query-condition button, and hooks the
 * grid's bind and load events. AppendGridColumns defines grouped columns for purchases, sales,
 * closing stock and current stock, plus two ratio columns. Confirming the condition dialog or
 * changing the filter writes into PageParams and reloads the current page, then restores the
 * selected row. Before each bind, DoBeforeBind masks money columns for operators without the
 * right, fills the auxiliary-quantity columns and writes the header labels from PageParams.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Report.ReportPage;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using GraspControls.Tc;
using System.Collections.Generic;
namespace CarpaClient.Report
{
    public class QueryJXCDayReport : CarpaClientScheme.Report.ReportPage<QueryJXCDayReportServiceProxy>
    {
        #region ReportPage Member
        /// <summary>
        /// Returns a fixed value, the same number assigned to the grid's ConfigID in
        /// AppendGridColumns.
        /// </summary>
        public override int Limit()
        {
            int limit = 311;
            return limit;
        }
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Set before any column is built, so this page's action is not in tree mode.
            this.MainAction.isTree = false;
            this.MainForm.Grid.ConfigID = 311;
            // Columns appear in the order they are added: product, the four groups, then the two
            // ratio columns.
            IList<Column> ret = new List<Column>();
            //ptypeid,pusercode,pfullname
            ret.Add(HHColumn.PtypeColumn("pusercode,pfullname"));
            //jh
            Column colj = new Column();
            // Purchase group; its children bind to the purchase fields of each row (iqty, iqty2,
            // sideiqty, itotal, iprice).
            colj.Caption = "进货";
            colj.DataField = "jh";
            colj.Children.Add(HHColumn.QtyColumn("数量", "iqty"));
            // Auxiliary quantity is text, not a number, so sorting is turned off; its values are
            // written at bind time from iqty by NewAddUnitQtyColumn.
            Column colj2 = HHColumn.TextColumn("辅助数量", "iqty2", true, true, HorizontalAlignment.Left);
            colj2.AllowSort = false;
            colj.Children.Add(colj2);
            // The last argument is true only when SysData.TraDevVersion is 1, so this column's
            // setup follows that setting.
            colj.Children.Add(HHColumn.QtyColumn("副单位数量", "sideiqty", SysData.TraDevVersion == 1));
            colj.Children.Add(HHColumn.TotalColumn("折后金额", "itotal"));
            // Average price is an expression over the row, e.g. itotal 500 and iqty 20 give 25.
            colj.Children.Add(HHColumn.ExpressionNumberColumn("均价", "iprice", "itotal/iqty", DitDefInfo.DitPrice, "price"));
            ret.Add(colj);
            //xs
            Column colx = new Column();
            colx.Caption = "销售";
            colx.DataField = "xs";
            colx.Children.Add(HHColumn.QtyColumn("数量", "oqty"));
            Column colx2 = HHColumn.TextColumn("辅助数量", "oqty2", true, true, HorizontalAlignment.Left);
            colx2.AllowSort = false;
            colx.Children.Add(colx2);
            colx.Children.Add(HHColumn.QtyColumn("副单位数量", "sideoqty", SysData.TraDevVersion == 1));
            colx.Children.Add(HHColumn.TotalColumn("收入", "ototal"));
            // Cost and gross profit are among the columns CheckLimit masks.
            colx.Children.Add(HHColumn.TotalColumn("成本", "ocost"));
            colx.Children.Add(HHColumn.TotalColumn("毛利", "ogrossprofit"));
            colx.Children.Add(HHColumn.ExpressionNumberColumn("均价", "oprice", "ototal/oqty", DitDefInfo.DitPrice, "price"));
            ret.Add(colx);
            //qmkc
            Column colqmkc = new Column();
            colqmkc.Caption = "期末库存";
            colqmkc.DataField = "qmkc";
            colqmkc.Children.Add(HHColumn.QtyColumn("数量", "sqty"));
            Column colqmkc2 = HHColumn.TextColumn("辅助数量", "sqty2", true, true, HorizontalAlignment.Left);
            colqmkc2.AllowSort = false;
            colqmkc.Children.Add(colqmkc2);
            colqmkc.Children.Add(HHColumn.QtyColumn("副单位数量", "sidesqty", SysData.TraDevVersion == 1));
            colqmkc.Children.Add(HHColumn.TotalColumn("金额", "stotal"));
            colqmkc.Children.Add(HHColumn.ExpressionNumberColumn("均价", "sprice", "stotal/sqty", DitDefInfo.DitPrice, "price"));
            ret.Add(colqmkc);
            //dqkc
            Column coldqkc = new Column();
            coldqkc.Caption = "当前库存";
            coldqkc.DataField = "dqkc";
            coldqkc.Children.Add(HHColumn.QtyColumn("数量", "sqtydq"));
            Column coldqkc2 = HHColumn.TextColumn("辅助数量", "sqtydq2", true, true, HorizontalAlignment.Left);
            coldqkc2.AllowSort = false;
            coldqkc.Children.Add(coldqkc2);
            // Unlike the other three groups, this side-unit column is built with GraspQtyColumn.
            coldqkc.Children.Add(HHColumn.GraspQtyColumn("副单位数量", "sidesqtydq", SysData.TraDevVersion == 1));
            coldqkc.Children.Add(HHColumn.TotalColumn("金额", "stotaldq"));
            coldqkc.Children.Add(HHColumn.ExpressionNumberColumn("均价", "spricedq", "stotaldq/sqtydq", DitDefInfo.DitPrice, "price"));
            ret.Add(coldqkc);
            //xjb
            ret.Add(HHColumn.ExpressionNumberColumn("销售与进货动销比%", "xjb", "(oqty/iqty)*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
            // Same ratio, but against current stock quantity sqtydq instead of purchases.
            ret.Add(HHColumn.ExpressionNumberColumn("销售与库存动销比%", "xkb", "(oqty/sqtydq)*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
            return ret;
        }
        #endregion

        #region ReportPage 事件处理
        public  void LoadBrGridData()
        {
            // Row and page are captured before the refresh so the callback can bring the user back
            // to the same place.
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int curindex = MainForm.Grid.Pager.PageIndex;
            // Reloads the page the user is on, not the first page; the callback runs once the data
            // is back.
            MainForm.Grid.Pager.RefreshPage(PageParams, curindex, () =>
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
            });
        }
        internal void DoChange(object sender, EventArgs e)
        {
            // The filter's position is stored in PageParams before the reload so the query uses
            // it; this relies on the item values 0 to 5 matching their positions.
            this.PageParams["filter"] = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int curindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, curindex, () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                    // Focus goes back to the drop-down after the reload.
                    this.MainForm.FindControl<DropDownEdit>("Filter").Focus();
                });
        }
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            QueryJXCDayReportConAction queryAction = new QueryJXCDayReportConAction();
            // The FUNPQTYPE unit is added to the clone, not to the object FindSelector returned.
            queryAction.Form.Ptype.Mode = GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            queryAction.Form.Ptype.Mode.Units.Add(SelectorUnit.FUNPQTYPE);
            InputMode mode = new InputMode();
            // Each dialog gets a new InputMode under the "mode" key.
            queryAction.PageParams["mode"] = mode;
            // On OK the filter is reset to 0 in both the control and PageParams before the
            // dialog's results are copied in, so a new query always starts unfiltered unless the
            // result itself sets "filter".
            queryAction.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                PageParams["filter"] = 0;
                queryAction.result.CopyTo(this.PageParams);
                LoadBrGridData();
                this.MainAction.UpdateLable(this.PageParams);
            };
            // Runs modally; the Ok handler above does all the work once the user confirms.
            queryAction.ExecuteModal();
        }
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Masking runs first, before the unit columns and labels are filled.
            CheckLimit();
            // Each call pairs an auxiliary column with its base quantity field, using -1 like the
            // calls in AddUnitQtyColumn.
            CarpaClient.Common.ReportCommon.NewAddUnitQtyColumn(sender,"iqty2","iqty",-1);
            CarpaClient.Common.ReportCommon.NewAddUnitQtyColumn(sender, "oqty2", "oqty", -1);
            CarpaClient.Common.ReportCommon.NewAddUnitQtyColumn(sender, "sqty2", "sqty", -1);
            CarpaClient.Common.ReportCommon.NewAddUnitQtyColumn(sender, "sqtydq2", "sqtydq", -1);
            // Without a ktypeid the lookup uses "00000"; the cached kfullname is shown in the
            // header.
            MainForm.FindControl<TextLabel>("Ktype").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", PageParams.GetValue<string>("ktypeid", "00000"), "kfullname").ToString();
            MainForm.FindControl<TextLabel>("Ptype").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype",PageParams.GetValue<string>("ptypeid", "00000"), "pfullname").ToString(); 
            //模块时间
            MainForm.FindControl<TextLabel>("DataLable").Text = PageParams.GetValue<bool>("ischecked") ? PageParams.GetValue<string>("begindate") + " 至 " + PageParams.GetValue<string>("enddate") : PageParams.GetValue<string>("begindate");
        }
        #region 显示辅助单位
        /// <summary>
        /// Walks every row of the grid's data source and writes mixed-unit quantity text into the
        /// four auxiliary fields.
        /// </summary>
        public void AddUnitQtyColumn()
        {
            System.Collections.IList lst = this.MainForm.Grid.DataSource;
            string ptypeid;
            decimal iqty, oqty, sqty, sqtydq;
            foreach (Carpa.Collections.IHashObject row in lst)
            {
                // Only rows with a sonnum of zero or less and a non-empty ptypeid_pusercode are
                // filled; all others keep their values.
                if (row.GetValue<int>("sonnum") <= 0 && !string.IsNullOrEmpty(row.GetValue<string>("ptypeid_pusercode")))
                {
                    ptypeid = row.GetValue<string>("ptypeid");
                    
                    // Missing quantities are read as 0.
                    iqty = row.GetValue<decimal>("iqty", 0);
                    oqty = row.GetValue<decimal>("oqty", 0);
                    sqty = row.GetValue<decimal>("sqty", 0);
                    sqtydq = row.GetValue<decimal>("sqtydq", 0);
                  
                    row["iqty2"] = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(ptypeid, -1, iqty, 1);
                    row["oqty2"] = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(ptypeid, -1, oqty, 1);
                    row["sqty2"] = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(ptypeid, -1, sqty, 1);
                    row["sqtydq2"] = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(ptypeid, -1, sqtydq, 1);
                }
            }
        }
        #endregion
        private void CheckLimit()
        {
            // When the operator lacks Open on right 403, the purchase, cost, profit and stock
            // money and price columns are replaced with masked ones.
            if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.Open))
            {
                CarpaClient.Common.ReportCommon.ReplaceToMack(this.MainForm.Grid, "stotal", "sprice", "ocost", "ogrossprofit", "itotal", "iprice", "stotaldq", "spricedq");
            }
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Distributing is turned off once the grid has loaded.
            this.MainForm.Grid.AllowDistributing = false;
        }
        #endregion

        protected override void InitPage()
        {
            //设置参数
            Form.Title = "进销存日报表";
            // Page heading shows the same text as the form title.
            MainForm.PageTitle.Text = Form.Title;

            //模块时间
            TextLabel mkTimeLabel = new TextLabel
                                        {
                                            Label = "查询时间:",
                                            Name = "DataLable",
                                            Width = 300
                                        };
            // Each control is added both to Form.Controls and to a layout area; the FindControl
            // lookups elsewhere depend on the names "DataLable", "Ktype", "Ptype" and "Filter".
            Form.Controls.Add(mkTimeLabel);
            MainForm.SecondLeft.Items.Add(mkTimeLabel);
            //仓库
            TextLabel ktypelabel = new TextLabel { Name = "Ktype", Width = 150, Label = "仓库:" };
            Form.Controls.Add(ktypelabel);
            MainForm.SecondLeft.Items.Add(ktypelabel);
            // A 10-wide empty panel spaces the warehouse label from the product label.
            HPanel panel = new HPanel { Width = 10 };
            Form.Controls.Add(panel);
            MainForm.SecondLeft.Items.Add(panel);
            //商品
            TextLabel ptypelabel = new TextLabel { Name = "Ptype", Width = 150, Label = "商品:" };
            Form.Controls.Add(ptypelabel);
            MainForm.SecondLeft.Items.Add(ptypelabel);

            DropDownEdit SelectFilter = new DropDownEdit
                                            {
                                                Label = "过滤",
                                                Width = 200,
                                                Name = "Filter",
                                                SelectedIndex = 0,
                                                DropDownStyle = DropDownStyle.List
                                            };

            // Options: show all, hide products with all values empty, and show only products with
            // non-empty purchases, sales, stock, or purchases and sales.
            SelectFilter.Change += new EventHandler(DoChange);
            SelectFilter.Items.Add(new ListItem { Text = "全部显示", Value = 0 });
            SelectFilter.Items.Add(new ListItem { Text = "不显示全为空的商品", Value = 1 });
            SelectFilter.Items.Add(new ListItem { Text = "显示进货不为空的商品", Value = 2 });
            SelectFilter.Items.Add(new ListItem { Text = "显示销售不为空的商品", Value = 3 });
            SelectFilter.Items.Add(new ListItem { Text = "显示库存不为空的商品", Value = 4 });
            SelectFilter.Items.Add(new ListItem { Text = "显示进货及销售不为空的商品", Value = 5 });

            Form.Controls.Add(SelectFilter);
            MainForm.SecongRight.Items.Add(SelectFilter);

            GraspButton ConditionQuery = new GraspButton { Text = "查询条件", Name = "ConditionQuery" };
            // Opens the condition dialog; confirming it reloads the grid.
            ConditionQuery.Click += new EventHandler(DoConditionQuery);
            Form.Controls.Add(ConditionQuery);
            MainForm.BottomLeft.Items.Add(ConditionQuery);

            // DoBeforeBind runs before every bind, so masking, unit text and labels are redone on
            // each reload.
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
        }
    }
}
