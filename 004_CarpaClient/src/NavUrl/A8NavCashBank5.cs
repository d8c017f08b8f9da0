/*
 * Shows a top-N chart of cash and bank totals on a navigation page. The constructor sizes the form
 * and chart from the host's content area. On load, the user setting viewrep3 decides whether data
 * is fetched or the title, buttons and chart are hidden. Chart rows from getCashBank, with
 * fullname and total, become points of the shared cashbanktop5 series. After the config dialog's
 * OK, its stypeid, top and mode rebuild the series and choose bar, pie or line.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Application = System.Windows.Application;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Start;
using CarpaServer.Start.Proxy;
using Carpa.Net;
using CarpaClient.Plug;

namespace CarpaClient.NavUrl
{
    /// <summary>
	/// 资金(现金、银行)Top视图
    /// </summary>
    [WebServiceProxyType(typeof(A8StartServiceProxy))]
    public partial class A8NavCashBank5 : Form
    {
        /// <summary>
        /// 获取当前使用的代理服务
        /// </summary>
        public new A8StartServiceProxy Service
        {
            get { return (A8StartServiceProxy)base.Service; }
        }
       
        #region 构造、加载

        public A8NavCashBank5()
        {
            InitializeComponent();

            // For a 900 px host height the form is 900 - 388 - 130 = 382 px, the layout and border
            // are 378 px and the chart is 352 px.
            this.form.Height = Application.Current.Host.Content.ActualHeight - 388 - 130;
            this.LayoutRoot.Height = this.form.Height - 4;
            this.rootBorder.Height = this.form.Height - 4;
            this.chartpie.Height = this.form.Height - 30;
            // The chart takes a third of the width left after 212 px: a 1312 px host gives 366.67
            // px, and HsWidth gets 196.67 px.
            this.chartpie.Width = (Application.Current.Host.Content.ActualWidth - 212) / 3;
            this.HsWidth.Width = this.chartpie.Width - 170;

            this.Loaded += formLoaded;
        }

        private void formLoaded(object sender, EventArgs e)
        {
            // Turns off the waiting indicator for this page's service calls.
            Service.EnableShowWaiting = false;
            Service.getNavUserConfig("viewrep3", rValue =>
            {
                // Only the string "1" enables the chart; any other value hides it, and no chart
                // data is fetched.
                if (rValue == "1")
                {
                    GetChartContent();
                }
                else
                {
                    this.LbTitle.IsVisible = false;
                    this.btn_ar.IsVisible = false;
                    this.btn_cq.IsVisible = false;
                    this.chartpie.IsVisible = false;
                }
            });
        }

        #endregion
               
        #region 私有方法


        /// <summary>
        /// The series is shared by the first load and the config refresh; the refresh replaces it
        /// with a new instance.
        /// </summary>
        ChartItem cashbanktop5=new ChartItem();
        /// <summary>
        /// 获得图表数据
        /// </summary>
        private void GetChartContent()
        {
            ChartDataSource chartDataSourceBugDatas = new ChartDataSource();
            IHashObject parm = new HashObject();
            parm["OperatorID"] = UserInfo.UserID;
            parm["stypeid"] = UserInfo.StypeID;
            // top comes from the server context entry rep3top; Convert.ToInt32 gives 0 for a null
            // value.
            parm["top"] = Convert.ToInt32(this.ServerContext["rep3top"]);

            Service.getCashBank(parm, kfalltaskover =>
            {
                foreach (IHashObject item in kfalltaskover)
                {
                    cashbanktop5.AddCoordinate(item.GetValue<string>("fullname"), item.GetValue<decimal>("total"));
                }
                // The series is attached once all points are added, and assigning the data source
                // then shows the chart.
                chartDataSourceBugDatas.ChartItems.Add(cashbanktop5);

                this.chartpie.DataSource = chartDataSourceBugDatas;
            });
        }

        //查看资金流量统计
        private void ZKClick(object sender, EventArgs e)
        {
            IHashObject hash = new HashObject();
            hash["OperatorID"] = UserInfo.UserID;
            hash["stypeid"] = UserInfo.StypeID;
            // Fixed parameters, top 20 and first "1", are copied into the chart page's PageParams
            // before it opens in MDI.
            hash["top"] = 20;
            hash["first"] = "1";
            var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(A8NavCashBankChartBaseAction));
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        /// <summary>
        /// 单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Config_Click(object sender, EventArgs e)
        {
            ImageButton btn = sender as ImageButton;
            PageAction action =CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(A8NavCashBank5SelectorAction));
            action.ExecuteModal();
            action.Form.Ok+=(sender1, e1) =>
            {
                ChartDataSource chartDataSourceBugDatas = new ChartDataSource();
                chartDataSourceBugDatas.ChartItems.Remove(this.cashbanktop5);
                // The dialog's SaveData supplies stypeid, top and mode; unlike the first load,
                // stypeid comes from the dialog rather than from UserInfo.
                IHashObject parm = action.Form.SaveData();
                IHashObject hash = new HashObject();
                hash["OperatorID"] = UserInfo.UserID;            
                hash["stypeid"] = parm["stypeid"];
                hash["top"] = parm["top"];
                hash["mode"] = parm["mode"];

                Service.getCashBank(hash, kfalltaskover =>
                {                   
                    // A new series is created so the previous points are not carried into the
                    // refreshed chart.
                    this.cashbanktop5=new ChartItem();

                    this.chartpie.ShowInLegend = false;
                    // Mode "0" gives horizontal bars in one color, "1" a pie with five colors and
                    // "2" a line; any other value keeps the previous mode and colors.
                    if (parm["mode"].ToString() == "0")
                    {
                        this.chartpie.Mode = ChartMode.Horizontal;
                        this.chartpie.ColorSetType = "#2197f4";
                    }
                    else if (parm["mode"].ToString() == "1")
                    {
                        this.chartpie.Mode = ChartMode.Pie;
                        this.chartpie.ColorSetType = "#F8B700,#5979fa,#2298f9,#3bc2ff,#4edfb1";
                    }
                    else if (parm["mode"].ToString() == "2")
                    {
                        this.chartpie.Mode = ChartMode.Line;
                        this.chartpie.ColorSetType = "#50deb1";
                    }

                    this.tag.Value = parm["top"];
                    // The title is the report name for index 3 followed by the chosen count, and
                    // tag keeps that count.
                    this.LbTitle.Text = Service.getReportName(3) + parm["top"];

                    this.chartpie.ViewPlane = true;
                    this.chartpie.View3D = false;

                    foreach (IHashObject item in kfalltaskover)
                    {
                        cashbanktop5.AddCoordinate(item.GetValue<string>("fullname"), item.GetValue<decimal>("total"));
                    }
                    chartDataSourceBugDatas.ChartItems.Add(cashbanktop5);

                    this.chartpie.DataSource = chartDataSourceBugDatas;
                });
            };
        }
        #endregion
    }
}
