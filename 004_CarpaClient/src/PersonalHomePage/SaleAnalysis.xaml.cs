/*
 * Home-page block that fetches sale totals from the service when it is built. It draws them as two
 * line series and one bar series in the main chart, a pie chart of the total column, and a total
 * label. Selecting data points in the main chart fetches the same data again and rebuilds only the
 * pie and the label, from either total or total1. The close and config buttons forward to
 * CloseChart and ConfigChart, which the host assigns. SelectedProduct keeps the label of the last
 * clicked pie slice between clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaServer.PersonalHomePage.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Visifire.Charts;
namespace CarpaClient.PersonalHomePage
{
    /// <summary>
    /// 销售分析的特殊块
    /// </summary>
    [WebServiceProxyType(typeof(NewChartPersonalPageServiceProxy))]
    public partial class SaleAnalysis : Form
    {
        /// <summary>
        /// 关闭报表
        /// </summary>
        public EventHandler CloseChart;
        /// <summary>
        /// 配置报表
        /// </summary>
        public EventHandler ConfigChart;
        /// <summary>
        /// 当前选中块
        /// </summary>
        private string SelectedProduct = "";
        /// <summary>
        /// 构造函数
        /// </summary>
        public SaleAnalysis()
        {
            //加载组件
            InitializeComponent();
            //注册饼图是否可点击
            chart.DataPointsSelected += this.chart_MouseLeftButtonUp;
            //加载数据
            GetChartContent();
        }
        /// <summary>
        /// Hides the base Service and casts it to the proxy type named in the class's
        /// WebServiceProxyType attribute.
        /// </summary>
        public new NewChartPersonalPageServiceProxy Service
        {
            get { return (NewChartPersonalPageServiceProxy)base.Service; }
        }
        /// <summary>
        /// 获取报表数据
        /// </summary>
        private void GetChartContent()
        {
            //设置图表数据源对象
            ChartDataSource chartds1 = new ChartDataSource();
            ChartDataSource chartds2 = new ChartDataSource();
            //设置表头搜索参数
            HashObject queryparams = new HashObject();
            // The query always sends tag = 1; the selection handler sends the same query, so both
            // calls ask for the same rows.
            queryparams["tag"] = 1;
            //获取图表数据
            var result = this.Service.GetSaleTotal(queryparams);
            // The titles of drawing and drawing1 are the legend texts that chart_MouseLeftButtonUp
            // compares against. Changing them here means changing that comparison too.
            ChartItem drawing = new ChartItem();
            drawing.Mode = ChartMode.line;
            drawing.YAxisAlign = YAxisAlign.Left;
            drawing.BorderColor = "#9FBBD3";
            drawing.BorderThickness = 2;
            drawing.Title = "收入";
            // drawing1 plots total1 as a second line on the left axis. drawing2 plots total2 as
            // bars on the right axis.
            ChartItem drawing1 = new ChartItem();
            drawing1.Mode = ChartMode.line;
            drawing1.YAxisAlign = YAxisAlign.Left;
            drawing1.BorderColor = "#FBDBEC0";
            drawing1.BorderThickness = 2;
            drawing1.Title = "毛利";
            ChartItem drawing2 = new ChartItem();
            drawing2.Mode = ChartMode.bar;
            drawing2.YAxisAlign = YAxisAlign.Right;
            drawing2.Title = "毛利率";
            // The pie series gets a white 2-pixel border so adjacent slices stay visually
            // separated.
            ChartItem ci = new ChartItem();
            ci.BorderColor = "#ffffff";
            ci.BorderThickness = 2;
            ci.Mode = ChartMode.pie;
            //作合计数
            decimal totaldecimal = 0;
            //统计万元信息
            int counttype = 0;
            //添加收入、毛利、毛利率图表信息
            foreach (IHashObject ht in result)
            {
                // Rows named 其他商品 are left out of the three main series but still go into the pie
                // and the total. For example, rows A (100) and 其他商品 (30) give line points for A
                // only, pie slices for both, and a total of 130.
                if (ht.GetValue<string>("fullname") != "其他商品")
                {
                    drawing.AddCoordinate(ht.GetValue<string>("fullname"), ht.GetValue<decimal>("total"));
                    drawing1.AddCoordinate(ht.GetValue<string>("fullname"), ht.GetValue<decimal>("total1"));
                    drawing2.AddCoordinate(ht.GetValue<string>("fullname"), ht.GetValue<decimal>("total2"));
                }
                totaldecimal += ht.GetValue<decimal>("total");
                ci.AddCoordinate(ht.GetValue<string>("fullname"), ht.GetValue<decimal>("total"));
                //统计万元信息
                counttype = ht.GetValue<int>("counttype");
            }
            //设置表头万元统计单位
            if (counttype == 1)
            {
                // With counttype 1, the two lines, the pie and the left axis add the 万 suffix.
                // drawing2 and the right axis keep their default format.
                drawing.YValueFormatString = "#'万'";
                drawing1.YValueFormatString = "#'万'";
                chartpie.YValueFormatString = "0.##'万'";
                chart.AxesYFormatStringLeft = "#'万'";
            }
            //销售分析表头添加项
            chartds1.ChartItems.Add(drawing);
            chartds1.ChartItems.Add(drawing1);
            chartds1.ChartItems.Add(drawing2);
            //表头添加数据源
            chart.DataSource = chartds1;
            //饼图添加项
            chartds2.ChartItems.Add(ci);
            //饼图添加数据源
            chartpie.DataSource = chartds2;
            //设置总计
            LbTotal.Text = string.Format("总计值：{0} {1}", DigitConfig.FormattingData(totaldecimal, DigitType.Total), counttype == 1 ? "万" : "");
        }
        #region button
        /// <summary>
        /// 关闭报表块
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Click(object sender, EventArgs e)
        {
            // The null check lets the block work when the host has not subscribed.
            if (CloseChart != null)
            {
                this.CloseChart(this, new EventArgs());
            }
        }
        /// <summary>
        /// 窗体设置界面按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Config_Click(object sender, EventArgs e)
        {
            if (ConfigChart != null)
            {
                ConfigChart(this, new EventArgs());
            }
        }
        #endregion
        #region 饼图交互事件（点击图例、点击饼图块）
        /// <summary>
        /// 点击图例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The selected point's LegendText picks which column fills the pie, matched against
            // the series titles set in GetChartContent.
            DataPoint dataPoint = sender as DataPoint;
            //设置图表数据源对象
            ChartDataSource chartds2 = new ChartDataSource();
            //设置查询参数
            HashObject queryparams = new HashObject();
            queryparams["tag"] = 1;
            //获取图表数据
            var result = this.Service.GetSaleTotal(queryparams);
            ChartItem ci = new ChartItem();
            ci.BorderColor = "#ffffff";
            ci.BorderThickness = 2;
            ci.Mode = ChartMode.pie;
            decimal totaldecimal = 0;
            //统计万元信息
            int counttype = 0;
            foreach (IHashObject ht in result)
            {
                // 收入 uses total and 毛利 uses total1. Any other legend, such as the 毛利率 bars, adds
                // no slices, which leaves an empty pie and a total of 0. Unlike the main series,
                // rows named 其他商品 are included here.
                if (dataPoint.LegendText == "收入")
                {
                    ci.AddCoordinate(ht.GetValue<string>("fullname"), ht.GetValue<decimal>("total"));
                    totaldecimal += ht.GetValue<decimal>("total");
                }
                else if (dataPoint.LegendText == "毛利")
                {
                    ci.AddCoordinate(ht.GetValue<string>("fullname"), ht.GetValue<decimal>("total1"));
                    totaldecimal += ht.GetValue<decimal>("total1");
                }
                //统计万元信息
                counttype = ht.GetValue<int>("counttype");
            }
            //饼图设置数据
            chartds2.ChartItems.Add(ci);
            // Only the pie and the total label are replaced; the main chart keeps its series.
            chartpie.DataSource = chartds2;
            //设置表头总计信息
            LbTotal.Text = string.Format("总计值：{0} {1}", DigitConfig.FormattingData(totaldecimal, DigitType.Total), counttype == 1 ? "万" : "");
        }
        /// <summary>
        /// 饼图点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chartpie_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The slice whose label equals the previous selection is un-exploded, then the clicked
            // label is stored. On the first click SelectedProduct is empty, so no slice matches.
            DataPoint dataPoint = sender as DataPoint;
            DataSeries dataSeries = dataPoint.Parent;
            foreach (DataPoint d in dataSeries.DataPoints)
            {
                if (d.AxisXLabel == SelectedProduct)
                    d.Exploded = false;
            }
            SelectedProduct = dataPoint.AxisXLabel;
        }
        #endregion
        /// <summary>
        /// 饼图加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chartpie_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
