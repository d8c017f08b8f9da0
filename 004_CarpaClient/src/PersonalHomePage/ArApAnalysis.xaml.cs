/*
 * Shows a top-five receivables chart with two gauges. GetChartContent asks the service for
 * sale-total rows by tag. It plots each row's fullname and total as a column, puts total2 on the
 * bar gauge and shows total1 on the circular gauge's text and needle. currentTag remembers the
 * last tag so that clicking a column can run the same query again. The click handler then finds
 * the row behind the clicked label. The toggle buttons switch between tag 5 and tag 6, and they
 * are shown only while the root border has focus.
 */
using System;
using System.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using Visifire.Charts;
using Visifire.Gauges;
using CarpaServer.PersonalHomePage.Proxy;
using CarpaClient.Plug;

using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
namespace CarpaClient.PersonalHomePage
{
    [WebServiceProxyType(typeof(NewChartPersonalPageServiceProxy))]
    public partial class ArApAnalysis : Form
    {

        public EventHandler CloseChart;
        /// <summary>
        /// Shared between GetChartContent, which sets it, and the click handler, which reads it; it
        /// starts at 5 to match the constructor's first load.
        /// </summary>
        private int currentTag = 5;
        public NewChartPersonalPageServiceProxy Service
        {
            get
            {
                return (NewChartPersonalPageServiceProxy)base.Service;
            }
        }
        public ArApAnalysis()
        {
            InitializeComponent();
            // The handler is attached before the first load, so clicks always work against data
            // loaded with currentTag.
            this.chart.DataPointsSelected += chart_MouseLeftButtonUp;
            GetChartContent(5);
            btn_ar.IsVisible = false;
            btn_cq.IsVisible = false;
            lblAr.IsVisible = false;
            lblcq.IsVisible = false;
        }

        /// <summary>
        /// Runs the query again with currentTag instead of keeping the earlier rows. It finds the
        /// row whose shortened fullname equals the clicked point's X label. If no row matches, the
        /// gauge shows 0%; if several match, the last one wins.
        /// </summary>
        private void chart_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DataPoint ss = sender as DataPoint;

            IHashObject ara = new HashObject();
            ara["tag"] = currentTag;
            IList list = Service.GetSaleTotal(ara);
            double cost = 0;
            foreach (IHashObject item in list)
            {
                // Shortens names the same way the axis label is compared: "ABCDEFGHIJ" becomes
                // "ABCDEFGH...", and names of up to 8 characters stay as they are.
                String FullName = item.GetValue<String>("fullname").Length > 8 ?
                item.GetValue<String>("fullname").Substring(0, 8) + "..." : item.GetValue<String>("fullname");

                if (FullName == ss.AxisXLabel)
                {
                    cost = item.GetValue<double>("total1");
                }
            }
            // Relies on the gauge's indicator order: index 0 is the state text and index 1 is the
            // needle.
            Visifire.Gauges.StateIndicator st = arCircular.Indicators[0] as Visifire.Gauges.StateIndicator;
            st.Text = cost.ToString()+"%";
            Visifire.Gauges.NeedleIndicator ni = arCircular.Indicators[1] as Visifire.Gauges.NeedleIndicator;
            ni.Value = cost;      
        }
        private void GetChartContent(int tag)
        {
            ChartDataSource ds3 = new ChartDataSource();
            ChartDataSource ds4 = new ChartDataSource();

            IHashObject hash = new HashObject();
            hash["tag"] = tag;
            // Stored before the query so that a later column click uses the same tag as the data
            // on screen.
            currentTag = tag;
            IList list = Service.GetSaleTotal(hash);
            double xkc = 0;
            double percost = 0;
            ChartItem item2 = new ChartItem();
            item2.Mode = ChartMode.Column;
            item2.YAxisAlign = YAxisAlign.Left;
            item2.BorderColor = "#9FBBD3";
            item2.BorderThickness = 2;
            item2.Title = "应收top5";
            int counttype = 0;
            // Every row adds one column, but the gauges and the unit switch use only the last
            // row's total2, total1 and counttype; with no rows they stay 0.
            foreach (IHashObject item in list)
            {
                item2.AddCoordinate(item.GetValue<String>("fullname"),
                    item.GetValue<decimal>("total"));
                xkc = item.GetValue<double>("total2");
                percost = item.GetValue<double>("total1");     
                counttype = item.GetValue<int>("counttype");
            }
            ds3.ChartItems.Add(item2);
            chart.DataSource = ds3;

            BarIndicator bIndicator;
            // Reuses the existing bar indicator when the chart is reloaded, so switching tags does
            // not stack a second bar.
            if(ArapGauge.Indicators.Count>0)
            { 
                bIndicator = ArapGauge.Indicators[0] as BarIndicator;
                bIndicator.Value = xkc;
            }
            else
            {
                bIndicator = new BarIndicator();
                bIndicator.Value = xkc;
                ArapGauge.Indicators.Add(bIndicator);
            }


            Visifire.Gauges.StateIndicator st = arCircular.Indicators[0] as Visifire.Gauges.StateIndicator;
            st.Text = percost.ToString()+"%";
            Visifire.Gauges.NeedleIndicator ni = arCircular.Indicators[1] as Visifire.Gauges.NeedleIndicator;
            ni.Value = percost;

            LinearScale ls = ArapGauge.LinearScales[0];
            // Rounds the linear scale's maximum up to the next leading digit. For example, xkc
            // 34567 gives s "34567" and first digit 3, so 4 plus four zeros makes 40000, while
            // 9500 gives "10"+"000" = 10000. Values of 0 or less leave the maximum unchanged.
            string s = ((int)xkc).ToString();
            //设定坐标轴的最大值
            if (((int)xkc) > 0)
            {
                int number = int.Parse(s.Substring(0, 1)) + 1;
                string max = number.ToString() + "0000000000000".Substring(0, s.Length - 1);
                ls.Maximum = int.Parse(max);
            }

            // A counttype of 1 switches the chart and scale labels to the 万 unit; any other value
            // leaves the current formats as they are.
            if (counttype == 1)
            {
                chart.AxesYFormatStringLeft = "#'万'";
                chart.YValueFormatString = "0.##'万'";
                ls.ValueFormatString = "0.##'万'";
            }
        }


        /// <summary>
        /// Raises CloseChart with this form as the sender, so a listener can tell which chart asked
        /// to close.
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            if (CloseChart != null)
            {
                CloseChart(this, new EventArgs());
            }
        }

        private void Config_Click(object sender, EventArgs e)
        {
            // A Tag of "ar" loads tag 5, and any other tag loads tag 6; the opacity marks which
            // button is active.
            ImageButton btn=sender as ImageButton;
            string topic = btn.Tag.ToString();
            if (topic == "ar")
            {
                GetChartContent(5);
                btn_ar.Opacity = 0.8;
                btn_cq.Opacity = 0.3;
                LbTitle.Text = "应收账款TOP5往来数据";

            }
            else
            {
                GetChartContent(6);
                btn_ar.Opacity = 0.3;
                btn_cq.Opacity = 0.8;
                LbTitle.Text = "超期应收TOP5往来数据"; 
            }
        }

        /// <summary>
        /// The toggle buttons and their labels appear only while the root border has focus and are
        /// hidden again when it loses focus.
        /// </summary>
        private void rootBorder_GotFocus(object sender, EventArgs e)
        {
            btn_ar.IsVisible = true;
            btn_cq.IsVisible = true;
            lblAr.IsVisible = true;
            lblcq.IsVisible = true;
        }

        private void rootBorder_LostFocus(object sender, EventArgs e)
        {
            btn_ar.IsVisible = false;
            btn_cq.IsVisible = false;
            lblAr.IsVisible = false;
            lblcq.IsVisible = false;
        }

        private void LayoutRoot_MouseMove(object sender, MouseEventArgs e)
        {

        }
    }
}
