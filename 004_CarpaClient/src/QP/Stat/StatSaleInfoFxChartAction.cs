/*
 * Runs the sales operations chart window. Initialize picks the titles from the ntype parameter and
 * the Y-axis label from a cost-price permission. Two handlers react to the form's controls, one
 * switching the chart mode and one rescaling the chart.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.QP.Stat.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 销售经营情况统计-图形分析
    /// </summary>
    public class StatSaleInfoFxChartAction : PageAction<StatSaleInfoFxChartForm, StatSaleInfoFxChartServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // An ntype of d selects the daily title and any other value selects the monthly one;
            // the chart title on the next line uses the same test.
            this.Form.Title = this.PageParams["ntype"].ToString() == "d" ? "销售经营情况日统计-图形分析" : "销售经营情况月统计-图形分析";
            this.Form.chart.Title = this.PageParams["ntype"].ToString() == "d" ? "销售经营情况日统计-图形分析" : "销售经营情况月统计-图形分析";
            this.Form.chart.AxisYTitle = Limit.LIMIT_CHECKCOSTPRICE ? "金额" : "销售收入合计金额";
        }

        public void doRadioButtonListChange(object sender, EventArgs e)
        {
            RadioButtonList rad = sender as RadioButtonList;
            // The sender is expected to be a RadioButtonList whose Value holds a ChartMode.
            ChartMode mode = (ChartMode)rad.Value;
            this.Form.chart.Mode = mode;
        }

        public void doZoomChange(object sender, EventArgs e)
        {
            double width = 0;
            double hight = 0;
            double scaling = Convert.ToDouble(this.Form.factor.SelectedText);
            width = 900 * scaling;
            hight = 480 * scaling;
            this.Form.chart.Height = hight;
            this.Form.chart.Width = width;
        }
        #region 构造
        ///<summary>
        ///构造函数
        ///</summary>
        ///<param name="form">窗口</param>
        public StatSaleInfoFxChartAction(StatSaleInfoFxChartForm form)
            : base(form)
        {
        }
        ///<summary>
        ///构造函数
        ///</summary>
        public StatSaleInfoFxChartAction()
            : base()
        {
        }
        #endregion

        protected override StatSaleInfoFxChartForm CreateForm()
        {
            return GamlReader.LoadForm<StatSaleInfoFxChartForm>("QP/Stat/StatSaleInfoFxChart.gaml");
        }
    }
}
