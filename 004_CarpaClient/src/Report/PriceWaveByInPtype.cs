/*
 * Report page for purchase price fluctuation per product and supplier, whose grid carries seven
 * recent purchase prices P1 to P7 plus a minimum and an average. InitPage sets the title, adds two
 * bottom-left buttons, hooks BeforeDataBind and applies the cost permission check. The
 * condition-query button opens a modal input page limited to supplier and product; its Ok handler
 * copies the chosen conditions into PageParams, reloads the current pager page and reselects the
 * row that was selected before. The chart button turns P1 to P7 of the selected row into a
 * one-entry data source for a modal chart.
 */
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System;
using System.Collections;
using System.Windows;
using System.Windows.Browser;
using CarpaServer.Proxy;
using System.Collections.Generic;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// 商品进价波动分析
    /// </summary>
    public class PriceWaveByInPtype : ReportPage<PriceWaveByInPtypeServiceProxy>
    {
        public override int Limit()
        {
            return 207;
        }

        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.ConfigID = 203;

            IList<Column> columns = new List<Column>();
            Column LeftColumn = HHColumn.TextColumn("对方商品编号", "pusercode", false, true,
                                         HorizontalAlignment.Left, 0);
            // The product code column cannot be hidden by the user.
            LeftColumn.AllowHide = false;
            columns.Add(LeftColumn);//商品编号			
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));//商品

            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));//供应商
            columns.Add(HHColumn.PriceColumn("最近进价1", "P1", true, true));
            columns.Add(HHColumn.PriceColumn("最近进价2", "P2", true, true));
            columns.Add(HHColumn.PriceColumn("最近进价3", "P3", true, true));
            columns.Add(HHColumn.PriceColumn("最近进价4", "P4", true, true));
            columns.Add(HHColumn.PriceColumn("最近进价5", "P5", true, true));
            columns.Add(HHColumn.PriceColumn("最近进价6", "P6", true, true));
            columns.Add(HHColumn.PriceColumn("最近进价7", "P7", true, true));
            columns.Add(HHColumn.PriceColumn("最低进价", "Pmin", true, true));
            columns.Add(HHColumn.PriceColumn("平均进价", "PAvg", true, true));
            return columns;
        }

        public override string HelpFileName()
        {
            return "商品进价波动分析表";
        }

        internal void DoBeforeBind(object sender, System.EventArgs e)
        {
            //供应商用户编号
            ReportCommon.IsGetUserCode(MainForm);
        }

        internal void DoCostLimit()
        {
            // Without Access on the purchase-source module, all nine price fields are passed to
            // ReplaceToMack.
            if (!LimitUtils.Limit((int)CarpaServer.Common.Proxy.ModuleCode.进价来源分析, OperatorLimit.Access, 0))
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "p1", "p2", "p3", "p4", "p5", "p6", "p7", "pmin", "pavg" });

            }
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();

            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Bill;//进销类
            mode.Units.Add(InputUnit.Btype);//供应商
            mode.Units.Add(InputUnit.Ptype);//商品类
            mode.BillMode = InputBillMode.ConditionQuery;
            mode.Lable.Add(InputUnit.Btype);
            mode.Lable.Add(InputUnit.Ptype);
            action.PageParams["mode"] = mode;


            action.Form.Ok += (sender1, e1) =>
            {
                // action.result holds the conditions chosen in the input page.
                IHashObject data = action.result;
                //查询的数据
                data.CopyTo(this.PageParams);

                // Set after the copy, so any preecode value coming from the input result is
                // overridden.
                this.PageParams["preecode"] = false;

                //选中行的行号
                int rowindex = this.MainForm.Grid.SelectedRowIndex;

                //当前页
                int index = this.MainForm.Grid.Pager.PageIndex;
                // The pager reloads the current page index rather than the first page; the
                // callback runs after the reload and reselects the row index saved above.
                this.MainForm.Grid.Pager.RefreshPage(
                    this.PageParams,
                    index,
                    () =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                    });

                // The label is refreshed from the same condition data that drove the query.
                this.MainAction.UpdateLable(data);
            };
            // The Ok handler is attached before the modal page is shown.
            action.ExecuteModal();
        }

        internal void DoGraphCompare(object sender, EventArgs e)
        {
            // 如果没有选中记录则返回
            IHashObject data = MainForm.Grid.SelectedRowData;
            // With no selected row, the method ends without opening a chart.
            if (data == null)
            {
                return;
            }
            // If either permission check fails, the method ends before any chart data is built.
            if (!LimitUtils.Limit((int)ModuleCode.报表打印, OperatorLimit.Access, 1))
            {
                return;
            }
            if (!LimitUtils.Limit((int)ModuleCode.进价来源分析, OperatorLimit.Access, 1))
            {
                return;
            }

            // Each key is the display label used by the chart; the values come from p1 to p7 read
            // as decimal, and the minimum and average prices are not charted.
            IHashObject chartCompare = new HashObject();
            chartCompare["title"] = "进价";
            chartCompare["最近进价1"] = data.GetValue<decimal>("p1");
            chartCompare["最近进价2"] = data.GetValue<decimal>("p2");
            chartCompare["最近进价3"] = data.GetValue<decimal>("p3");
            chartCompare["最近进价4"] = data.GetValue<decimal>("p4");
            chartCompare["最近进价5"] = data.GetValue<decimal>("p5");
            chartCompare["最近进价6"] = data.GetValue<decimal>("p6");
            chartCompare["最近进价7"] = data.GetValue<decimal>("p7");

            // The chart receives a list with this single entry.
            IList data1 = new ArrayList();
            data1.Add(chartCompare);
            ChartShowAction chartAction = new ChartShowAction()
            {
                Title = "商品进价波动分析－图形比较",
                ChartDataSource = data1
            };

            chartAction.ExecuteModal();
        }


        protected override void InitPage()
        {
            MainForm.Grid.ShowFooter = false;
            this.Form.Title = "商品进价波动分析";
            MainForm.PageTitle.Text = this.Form.Title;
            ReportCommon.GetPUserCode(MainForm);

            //查询条件按钮
            Button btnCompareChart = new Button();
            btnCompareChart.Text = "查询条件";
            btnCompareChart.Name = "ConditionQuery";
            btnCompareChart.Click += DoConditionQuery;

            ((List<IControl>)(MainForm).Controls).Add(btnCompareChart);
            MainForm.BottomLeft.Items.Add(btnCompareChart);

            //图形分析
            Button btnCompareChart1 = new Button();
            btnCompareChart1.Text = "图形分析";
            btnCompareChart1.Name = "GraphCompare";
            btnCompareChart1.Click += DoGraphCompare;

            ((List<IControl>)(MainForm).Controls).Add(btnCompareChart1);
            MainForm.BottomLeft.Items.Add(btnCompareChart1);

            // Before every data bind, IsGetUserCode is run on the main form.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            // The cost permission check runs last, after the buttons and the bind handler are in
            // place.
            DoCostLimit();
        }
    }
}
