/*
 * Shows a single-goods analysis report: a grid with one row per analysis item, a yearly total
 * column, and twelve month columns named yfen_0..yfen_12. InitPage builds a goods label, a
 * goods-selection button, a chart button and a hint label, and hooks DoCostLimit to the grid's
 * AfterDataBind. DoSelectPtype stores the chosen goods in PageParams and refreshes the grid pager
 * with them. When permission 403 is missing, DoCostLimit replaces the nonzero values of the three
 * profit-related rows with "***". DoGraphCompare checks for that masking before charting the
 * selected row's twelve months.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaClient.Tc;

using CarpaClient.Common;
using CarpaClientScheme.Report;

using CarpaServer.Report.Proxy;

using GraspControls;
using GraspControls.Tc;

namespace CarpaClient.Report
{
    public class OneWareAnaly : ReportPage<OneWareAnalyServiceProxy>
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
            return 237;
        }

        /// <summary>
        /// 追加表格列
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            // PagerShowAll is set before the columns are returned, together with the fixed grid
            // ConfigID 514.
            MainForm.Grid.PagerShowAll = true;
            MainForm.Grid.ConfigID = 514;

            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.TextColumn("分析项目", "fullname", true, true, HorizontalAlignment.Left, 0));
            // yfen_0 holds the yearly total; DoGraphCompare uses it as the marker for a masked row
            // and leaves it out of the chart.
            columns.Add(HHColumn.MaxDitColumn("全年合计", "yfen_0", true, true));
            columns.Add(HHColumn.MaxDitColumn("一月", "yfen_1", true, true));
            columns.Add(HHColumn.MaxDitColumn("二月", "yfen_2", true, true));
            columns.Add(HHColumn.MaxDitColumn("三月", "yfen_3", true, true));
            columns.Add(HHColumn.MaxDitColumn("四月", "yfen_4", true, true));
            columns.Add(HHColumn.MaxDitColumn("五月", "yfen_5", true, true));
            columns.Add(HHColumn.MaxDitColumn("六月", "yfen_6", true, true));
            columns.Add(HHColumn.MaxDitColumn("七月", "yfen_7", true, true));
            columns.Add(HHColumn.MaxDitColumn("八月", "yfen_8", true, true));
            columns.Add(HHColumn.MaxDitColumn("九月", "yfen_9", true, true));
            columns.Add(HHColumn.MaxDitColumn("十月", "yfen_10", true, true));
            columns.Add(HHColumn.MaxDitColumn("十一月", "yfen_11", true, true));
            columns.Add(HHColumn.MaxDitColumn("十二月", "yfen_12", true, true));
            return columns;
        }

        internal void DoSelectPtype(object sender, EventArgs e)
        {

            // The selector edit is handed to the page action through Form.Tag, using ptype as both
            // its type name and its mode name.
            TcBasePageAction ac = new TcBasePageAction();
            GraspXWSelectorEdit edit = new GraspXWSelectorEdit();
            edit.Mode = GraspSelectorManager.FindSelector("ptype", "ptype");
            edit.Mode.Units.Add(SelectorUnit.NowBase);
            edit.TypeName = "ptype";
            edit.ModeName = "ptype";
            ac.Form.Tag = edit;
            // basetype "p" restricts selection to sales goods, as the inline comment says.
            ac.PageParams["basetype"] = "p";//只能选择销售商品
            ac.ExecuteModal();
            ac.Form.Ok +=
                new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    // Only the first returned row is used; its id and full name go into
                    // PageParams, which the pager refresh below sends along.
                    IHashObjectList rowlist = ((TcBasePageAction)ac.Form.Action).ReturnRowDataList;
                    PageParams["ptypeid"] = (rowlist[0].GetValue<string>("ptypeid")).ToString();
                    PageParams["pfullname"] = (rowlist[0].GetValue<string>("pfullname")).ToString();
                    MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
                    // The "Goods" label created in InitPage is updated to the new full name.
                    MainForm.FindControl<TextLabel>("Goods").Text=PageParams.GetValue<string>("pfullname");
                });
        }

        internal void DoGraphCompare(object sender, EventArgs e)
        {
            IHashObject row = MainForm.Grid.SelectedRowData;
            if (row == null) return;

            // The denied resource defaults to sales document amounts; for the three profit rows
            // without permission 403, it becomes cost viewing.
            string resourceType = "销售类单据金额查看";
            List<string> items = new List<string>() { "销售利润", "销售毛利率(%)", "当月销售毛利占全年销售毛利百分比(%)" };
            // This item list must match the one in DoCostLimit, because those are the rows whose
            // cells may be masked.
            if (items.Contains(row.GetValue<string>("fullname",string.Empty)))
            {
                if (!LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query))
                {
                    resourceType = "成本查看";
                }
            }

            // The masking test uses only yfen_0: it is "***" when the yearly total was nonzero and
            // masked by SetLimitItemsDisplay.
            UIUtils.CheckError(row.GetValue<string>("yfen_0") == "***", string.Format("无{0}权限不可查看此类数据！", resourceType));
            // Permission 316 is checked only after the masking check, with true passed as the
            // third argument.
            if (!LimitUtils.Limit(316, CarpaServer.Common.Proxy.OperatorLimit.Query, true)) return;
            IHashObject chartRow = new HashObject();            
            
            chartRow["title"] = row.GetValue<string>("fullname");
            // Months are read straight as decimals, with no "***" handling like GetValueByLimit in
            // the graph-compare page.
            chartRow["一月"] = row.GetValue<decimal>("yfen_1");
            chartRow["二月"] = row.GetValue<decimal>("yfen_2");
            chartRow["三月"] = row.GetValue<decimal>("yfen_3");
            chartRow["四月"] = row.GetValue<decimal>("yfen_4");
            chartRow["五月"] = row.GetValue<decimal>("yfen_5");
            chartRow["六月"] = row.GetValue<decimal>("yfen_6");
            chartRow["七月"] = row.GetValue<decimal>("yfen_7");
            chartRow["八月"] = row.GetValue<decimal>("yfen_8");
            chartRow["九月"] = row.GetValue<decimal>("yfen_9");
            chartRow["十月"] = row.GetValue<decimal>("yfen_10");
            chartRow["十一月"] = row.GetValue<decimal>("yfen_11");
            chartRow["十二月"] = row.GetValue<decimal>("yfen_12");

            IList chartData = new ArrayList();
            chartData.Add(chartRow);

            ChartShowAction chart = new ChartShowAction();
            chart.Title = "单品分析-" + row.GetValue<string>("fullname");
            chart.ChartDataSource = chartData;
            chart.ExecuteModal();

        }

        internal void DoCostLimit(object sender, EventArgs e)
        {
            List<string> items = new List<string>();
            // Without permission 403, the three profit-related rows are chosen for masking; with
            // it, the list stays empty.
            if (!LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query))
            {
                items =new List<string>() { "销售利润", "销售毛利率(%)", "当月销售毛利占全年销售毛利百分比(%)" };
            }
            // An empty list means nothing to mask, so the grid rows are not scanned.
            if (items.Count == 0) return;
            SetLimitItemsDisplay(items);
        }

        private void SetLimitItemsDisplay(List<string> limitItems)
        {
            IList rows = MainForm.Grid.DataSource;
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject row = rows[i] as HashObject;
                string fullname = row.GetValue<string>("fullname");
                if (limitItems.Contains(fullname))
                {
                    // j runs from 0 to 12 and so covers the yearly total column as well as the
                    // twelve months.
                    for(int j=0;j<13;j++)
                    {
                        // Only nonzero cells are masked, so a value of 0 stays visible. For
                        // example, a row with yfen_1 = 0 and yfen_2 = 5 shows 0 and "***".
                        if (row.GetValue<decimal>("yfen_" + j.ToString()) != 0)
                            row["yfen_" + j.ToString()] = "***";
                    }
                }
            }
        }

        protected override void InitPage()
        {
            Form.Title = "单品分析";
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.PageTitle.Text = Form.Title;
            MainForm.Grid.ShowFooter = false;

            TextLabel goods = new TextLabel();
            goods.Label = "商    品:";
            goods.Width = 150;
            goods.Name = "Goods";
            string ptypeid = PageParams.GetValue<string>("ptypeid");
            goods.Text = Galbenia.Windows.Common.XWClientBaseInfoCache.GetRecord("ptype", "pfullname", new string[] { ptypeid }).GetValue<string>(ptypeid, "全部商品");
            Form.Controls.Add(goods);
            MainForm.SecondLeft.Items.Add(goods);

            Button selectptype = new Button();
            selectptype.Text = "选择商品";
            selectptype.Name = "SelectPtype";
            selectptype.Click += DoSelectPtype;
            Form.Controls.Add(selectptype);
            MainForm.BottomLeft.Items.Add(selectptype);

            Button condition = new Button();
            condition.Text = "图形分析";
            condition.Name = "ConditionQuery";
            condition.Click += DoGraphCompare;
            Form.Controls.Add(condition);
            MainForm.BottomLeft.Items.Add(condition);

            Label lbhint = new Label();
            lbhint.Text = "说明：表格中的月份是指会计月（期间）不是实际月份.数据以基本单位进行数量统计";
            lbhint.Name = "LbHint";
            Form.Controls.Add(lbhint);
            MainForm.BottomLeft.Items.Add(lbhint);
            // Masking runs after every data bind, including the pager refresh triggered by a goods
            // selection.
            MainForm.Grid.AfterDataBind += DoCostLimit;
            // Grid expressions are allowed only with query permission 403, the same permission
            // that controls masking.
            MainForm.Grid.AllowExpression = LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query) ? true : false;
        }
    }
}
