/*
 * Builds a report page that shows month-by-month figures for one goods selection, in either a buy
 * or a sale mode chosen by the "cmode" page parameter ("B" or "S"). InitPage sets the title, a
 * goods label and a button, and hooks DoCostLimit to the grid's AfterDataBind. AppendGridColumns
 * picks the grid config and twelve month columns named buy01..buy12 or sale01..sale12. After each
 * bind, DoCostLimit may overwrite non-quantity cells with "***". DoGraphCompare reads the selected
 * row back through GetValueByLimit, which turns masked cells into 0, and opens a modal chart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaClient.Common;
using CarpaClientScheme.Report;

using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    public class GraphCompareUnit : ReportPage<GraphCompareServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 权限代码
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            // Permission code for this page; the same number is also set as the grid ConfigID in
            // buy mode below.
            return 315;
        }

        /// <summary>
        /// 追加表格列
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            // Only "B" and "S" set a ConfigID; any other cmode leaves the grid's existing ConfigID
            // unchanged.
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "B":
                    MainForm.Grid.ConfigID = 315;
                    break;
                case "S":
                    MainForm.Grid.ConfigID = 327;
                    break;
            }
            IList<Column> columns = new List<Column>();
            // The item column ("XM") always comes first, so it is present even when cmode matches
            // neither case and no month columns are added.
            columns.Add(HHColumn.TextColumn("项目", "XM",true, true, HorizontalAlignment.Left, 0));
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "B":
                    // Month fields are the mode prefix plus a two-digit month; DoCostLimit and
                    // DoGraphCompare rebuild these exact names, so renaming a column breaks
                    // masking and charting.
                    columns.Add(HHColumn.QtyColumn("一月", "buy01",true,true));
                    columns.Add(HHColumn.QtyColumn("二月", "buy02",true,true));
                    columns.Add(HHColumn.QtyColumn("三月", "buy03",true,true));
                    columns.Add(HHColumn.QtyColumn("四月", "buy04",true,true));
                    columns.Add(HHColumn.QtyColumn("五月", "buy05",true,true));
                    columns.Add(HHColumn.QtyColumn("六月", "buy06",true,true));
                    columns.Add(HHColumn.QtyColumn("七月", "buy07",true,true));
                    columns.Add(HHColumn.QtyColumn("八月", "buy08",true,true));
                    columns.Add(HHColumn.QtyColumn("九月", "buy09",true,true));
                    columns.Add(HHColumn.QtyColumn("十月", "buy10",true,true));
                    columns.Add(HHColumn.QtyColumn("十一月", "buy11",true,true));
                    columns.Add(HHColumn.QtyColumn("十二月", "buy12",true,true));
                    break;
                case "S":
                    columns.Add(HHColumn.QtyColumn("一月", "sale01",true,true));
                    columns.Add(HHColumn.QtyColumn("二月", "sale02",true,true));
                    columns.Add(HHColumn.QtyColumn("三月", "sale03",true,true));
                    columns.Add(HHColumn.QtyColumn("四月", "sale04",true,true));
                    columns.Add(HHColumn.QtyColumn("五月", "sale05",true,true));
                    columns.Add(HHColumn.QtyColumn("六月", "sale06",true,true));
                    columns.Add(HHColumn.QtyColumn("七月", "sale07",true,true));
                    columns.Add(HHColumn.QtyColumn("八月", "sale08",true,true));
                    columns.Add(HHColumn.QtyColumn("九月", "sale09",true,true));
                    columns.Add(HHColumn.QtyColumn("十月", "sale10",true,true));
                    columns.Add(HHColumn.QtyColumn("十一月", "sale11",true,true));
                    columns.Add(HHColumn.QtyColumn("十二月", "sale12",true,true));
                    break;
            }
            return columns;
        }

        internal void DoCostLimit(object sender, EventArgs e)
        {
            // Any cmode other than "B" is treated as sale here, unlike the switches elsewhere,
            // which handle only "B" and "S".
            var field = PageParams.GetValue<string>("cmode") == "B"?"buy":"sale";
            // Masking happens only when the permission for the active mode is missing: 403 is
            // checked for buy and 846 for sale.
            if ((field == "buy" && !LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query))
                   ||
                (field == "sale" && !LimitUtils.Limit(846, CarpaServer.Common.Proxy.OperatorLimit.Query)))
            {
                IList rows = MainForm.Grid.DataSource;
                for (int i = 0; i < rows.Count; i++)
                {
                    IHashObject row = rows[i] as HashObject;
                    // Rows whose item text contains "数量" (quantity) stay visible, and every other
                    // row is masked. For example, an item "进货数量" keeps its numbers, while "进货金额"
                    // gets "***" in all twelve months.
                    if (!row.GetValue<string>("xm", string.Empty).Contains("数量"))
                    {
                        
                            for (int j = 1; j <=12; j++)
                            {
                                // "00" formatting turns j = 3 into "03", giving field names such
                                // as "buy03" that match the grid columns.
                                row[field + j.ToString("00")] = "***";
                            }
                    }
                }
            }
        }

        internal void DoGraphCompare(object sender, EventArgs e)
        {
            // The third argument true is passed only on these interactive checks; if permission
            // 316 fails, no chart is built.
            if (!LimitUtils.Limit(316, CarpaServer.Common.Proxy.OperatorLimit.Query, true)) return;
            IHashObject row = MainForm.Grid.SelectedRowData;
            if (row == null) return;
            // In buy mode, an amount row ("金额") also needs permission 403 before it can be
            // charted.
            if (row.GetValue<string>("xm").Contains("金额")&&PageParams.GetValue<string>("cmode")=="B")
                if (!LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query, true))
                    return;
            // One chart row holds the item text as "title" and one value per month, keyed by the
            // month label.
            IHashObject chartRow = new HashObject();
            chartRow["title"] = row.GetValue<string>("xm");        
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "B":
                   // Values go through GetValueByLimit, so a cell that DoCostLimit masked with
                   // "***" is charted as 0 and does not fail decimal conversion.
                   chartRow["一月"] = GetValueByLimit(row, "buy01");
                   chartRow["二月"] = GetValueByLimit(row, "buy02");
                   chartRow["三月"] = GetValueByLimit(row, "buy03");
                   chartRow["四月"] = GetValueByLimit(row, "buy04");
                   chartRow["五月"] = GetValueByLimit(row, "buy05");
                   chartRow["六月"] = GetValueByLimit(row, "buy06");
                   chartRow["七月"] = GetValueByLimit(row, "buy07");
                   chartRow["八月"] = GetValueByLimit(row, "buy08");
                   chartRow["九月"] = GetValueByLimit(row, "buy09");
                   chartRow["十月"] = GetValueByLimit(row, "buy10");
                   chartRow["十一月"] = GetValueByLimit(row, "buy11");
                   chartRow["十二月"] = GetValueByLimit(row, "buy12");  
                    break;
                case "S":
                   chartRow["一月"] = GetValueByLimit(row, "sale01");
                   chartRow["二月"] = GetValueByLimit(row, "sale02");
                   chartRow["三月"] = GetValueByLimit(row, "sale03");
                   chartRow["四月"] = GetValueByLimit(row, "sale04");
                   chartRow["五月"] = GetValueByLimit(row, "sale05");
                   chartRow["六月"] = GetValueByLimit(row, "sale06");
                   chartRow["七月"] = GetValueByLimit(row, "sale07");
                   chartRow["八月"] = GetValueByLimit(row, "sale08");
                   chartRow["九月"] = GetValueByLimit(row, "sale09");
                   chartRow["十月"] = GetValueByLimit(row, "sale10");
                   chartRow["十一月"] = GetValueByLimit(row, "sale11");
                   chartRow["十二月"] = GetValueByLimit(row, "sale12");                  
                    break;
            }
            // The chart data source is a list holding just this single row.
            IList chartData = new ArrayList();
            chartData.Add(chartRow);

            ChartShowAction chart = new ChartShowAction();
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "B":
                    chart.Title = "月进货比较-" + row.GetValue<string>("xm");
                    break;
                case "S":
                    chart.Title = "月销售比较-" + row.GetValue<string>("xm");
                    break;
            }
            chart.ChartDataSource = chartData;
            chart.ExecuteModal();

        }
        
        /// <summary>
        /// Reads a month value for charting. If the field's string form is exactly "***", it
        /// returns 0; otherwise it reads the field as a decimal, defaulting to 0. For example,
        /// "***" gives 0, and 12.5 gives 12.5.
        /// </summary>
        public decimal GetValueByLimit(IHashObject obj, string dataField)
        {
            decimal value = 0;
            // The string.Empty default means a missing field does not match "***" and falls
            // through to the decimal read.
            if (obj.GetValue<string>(dataField, string.Empty).Equals("***"))
            {
                return value;
            }
            value = obj.GetValue<decimal>(dataField, 0);
            return value;
        }
     

        protected override void InitPage()
        {
            // The title is set only for "B" or "S"; PageTitle below copies whatever Form.Title
            // holds afterwards.
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "B":
                    Form.Title = "图形比较-进货图形";
                    break;
                case "S":
                    Form.Title = "图形比较-销售图形";
                    break;
            }
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.PageTitle.Text = Form.Title;
            MainForm.Grid.ShowFooter = false;

            TextLabel goods = new TextLabel();
            goods.Label = "商    品:";
            goods.Width = 150;
            goods.Name = "Goods";
            string ptypeid = PageParams.GetValue<string>("ptypeid");
            // The label shows the cached full name for ptypeid, or "全部商品" (all goods) when the
            // cache record has no value for that id.
            goods.Text = Galbenia.Windows.Common.XWClientBaseInfoCache.GetRecord("ptype", "pfullname", new string[] { ptypeid }).GetValue<string>(ptypeid, "全部商品");
            Form.Controls.Add(goods);
            MainForm.SecondLeft.Items.Add(goods);
            
            Button condition = new Button();
            condition.Text = "图形比较";
            condition.Name = "ConditionQuery";
            condition.Click += DoGraphCompare;
            Form.Controls.Add(condition);
            MainForm.BottomLeft.Items.Add(condition);

            // Grid expressions are enabled only for operators with query permission 403.
            MainForm.Grid.AllowExpression = LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query);
            // DoCostLimit runs after every data bind, so masking is reapplied each time the grid
            // reloads.
            MainForm.Grid.AfterDataBind += DoCostLimit;
        }
    }
}
