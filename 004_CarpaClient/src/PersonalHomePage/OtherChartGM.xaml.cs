/*
 * Chart panel for the personal home page that plots sales totals. GetChartContent fetches rows for
 * the panel's tag synchronously and draws them as one series of name and total points. The close
 * and configure buttons only raise CloseChart and ConfigChart for the host to handle. Clicking a
 * point un-explodes the previously selected one, and doLoaded shows the first Y total with a unit
 * suffix.
 */
using System;
using System.Windows.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.PersonalHomePage.Proxy;
using Carpa.Collections;
using Visifire.Charts;

namespace CarpaClient.PersonalHomePage
{
    [WebServiceProxyType(typeof(NewChartPersonalPageServiceProxy))]
    public partial class OtherChartGM
    {
        public EventHandler CloseChart;
        public EventHandler ConfigChart;

        /// <summary>
        /// Typed view of the base Service, cast to the proxy named in the WebServiceProxyType
        /// attribute.
        /// </summary>
        public NewChartPersonalPageServiceProxy Service
        {
            get
            {
                return (NewChartPersonalPageServiceProxy)base.Service;
            }
        }

        private string SelectedProduct = "";
        public OtherChartGM()
        {
            // 必须的
            InitializeComponent();
        }
        private void GetChartContent()
        {
            var dataSource = new ChartDataSource();
            IHashObject requestParamter = new HashObject();
            // The tag control's value is sent as "tag" to GetSaleTotal. Each returned row must
            // carry a fullname and a decimal total.
            requestParamter["tag"] = tag.Value;
            System.Collections.IList list = Service.GetSaleTotal(requestParamter);
            var chartItem = new ChartItem();
            foreach (IHashObject list1 in list)
            {
                chartItem.AddCoordinate(list1.GetValue<string>("fullname"), list1.GetValue<decimal>("total"));
            }

            dataSource.ChartItems.Add(chartItem);
            chart.DataSource = dataSource;
        }
       
        private void Close_Click(object sender, EventArgs e)
        {
            // The null check lets the panel work with no handler attached; the host receives this
            // panel as the sender.
            if (CloseChart != null)
            {
                CloseChart(this, new EventArgs());
            }
        }
        private void Config_Click(object sender, EventArgs e)
        {
            if (ConfigChart != null)
            {
                ConfigChart(this, new EventArgs());
            }
        }

        private void chart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Expects to be attached to a DataPoint. Every point whose label matches the previous
            // selection is un-exploded, then the clicked label becomes the selection. On the first
            // click SelectedProduct is empty.
            DataPoint dp = sender as DataPoint;
            DataSeries ser = dp.Parent;
            foreach (var i in ser.DataPoints)
            {
                var dataPoint = (DataPoint)i;
                if (dataPoint.AxisXLabel == SelectedProduct)
                    dataPoint.Exploded = false;
            }
            SelectedProduct = dp.AxisXLabel;
        }
        private void doLoaded(object sender, RoutedEventArgs e)
        {
            // Nothing is shown before the chart has totals. CountType 1 appends 万; for example, a
            // total of 12.5 shows as 总计值：12.5 万. int.Parse throws if CountType is not a number.
            if (chart.TotalYValue.Count == 0)
                return;

            int countType = int.Parse(ServerContext["CountType"].ToString());
            LbTotal.Text = "总计值：" + chart.TotalYValue[0].ToString();
            LbTotal.Text = string.Format("总计值：{0} {1}", chart.TotalYValue[0], countType == 1 ? "万" : "");
        }
        private void Form_Loaded(object sender, EventArgs e)
        {
        }

    }
}
