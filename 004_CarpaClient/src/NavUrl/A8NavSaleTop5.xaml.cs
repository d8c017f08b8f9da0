/*
 * A home-page panel that charts the top sales entries for a date range. On load it asks the server
 * for the user's "viewrep1" setting. If the value is "1", GetChartContent sends a fixed parameter
 * set to getSaleTop and binds the returned rows to chartpie through the shared saletop5 item;
 * otherwise the title, both buttons and the chart are hidden. ZKClick opens a detail page with the
 * same filters but a count of 20. Config_Click opens a modal selector, then rebuilds the
 * parameters from the user's choices and redraws the chart with the chosen chart type and measure.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.Start;
using CarpaServer.Start.Proxy;
using SelneFen.NavUrl;
using Carpa.Silverlight;
using CarpaClient.Plug;
using System.Collections.Generic;


namespace CarpaClient.NavUrl
{
    [WebServiceProxyType(typeof(A8StartServiceProxy))]
    public partial class A8NavSaleTop5 : Form
    {
        /// <summary>
        /// Typed access to the form's service, cast from base.Service to the proxy type named in
        /// the class attribute.
        /// </summary>
        public A8StartServiceProxy Service
        {
            get { return (A8StartServiceProxy)base.Service; }
        }
        public A8NavSaleTop5()
        {
            InitializeComponent();
            // Panel height is the host height less two fixed bands: a 1000-pixel host gives 482,
            // so LayoutRoot and rootBorder get 478 and the chart gets 452.
            form.Height = Application.Current.Host.Content.ActualHeight - 388 - 130;
            this.LayoutRoot.Height = this.form.Height-4;
            this.rootBorder.Height = this.form.Height-4;
            this.chartpie.Height = this.form.Height - 30;
            // The chart takes a third of the host width after 212 pixels are removed: 1400 gives
            // 396, and HsWidth then gets 224.
            chartpie.Width = (Application.Current.Host.Content.ActualWidth-212)/ 3;
            
            HsWidth.Width = chartpie.Width - 172;
            // Loading waits for the Loaded event.
            this.Loaded += new EventHandler(formLoaded);
           
        }
        /// <summary>
        /// Chart series shared by the initial load and the configure handler. GetChartContent
        /// appends points to the current instance, while the Ok handler in Config_Click replaces it
        /// with a new one before filling it.
        /// </summary>
        ChartItem saletop5 = new ChartItem();

        private void formLoaded(object sender, EventArgs e)
        {
            // The setting arrives as a string in the callback. Only an exact "1" loads data; any
            // other value, including null, hides the panel's controls.
            this.Service.getNavUserConfig("viewrep1", (string rValue) => {
                if (rValue == "1")
                {
                    this.GetChartContent();
                }
                else
                {
                    this.LbTitle.IsVisible = false;
                    this.btn_zk.IsVisible = false;
                    this.btn_sz.IsVisible = false;
                    this.chartpie.IsVisible = false;
                }
            });
        }

        private void GetChartContent()
        {
            // The range runs from the first day of the current month to today. Operator and store
            // come from UserInfo, and most other filters are empty strings or "0".
            IHashObject hashParms = new HashObject();
            ChartDataSource chartDataSourceBugDatas = new ChartDataSource();
            hashParms["startDate"] = SysData.MothFirstDay;
            hashParms["endDate"] = DateTime.Now.ToShortDateString();
            hashParms["inputType"] = "B";
            hashParms["chkDiscountQuery"] = "0";
            hashParms["parid"] = "00000";
            hashParms["ptypeid"] = "";
            hashParms["btypeid"] = "";
            hashParms["dealbtypeid"] = "";
            hashParms["etypeid"] = "";
            hashParms["etypeid1"] = "";
            hashParms["ktypeid"] = "";
            hashParms["userCode"] = "";
            hashParms["fullName"] = "";
            hashParms["chvOperatorID"] = UserInfo.UserID;
            hashParms["delView"] = "0";
            hashParms["chkDx"] = "0";
            hashParms["chkXs"] = "0";
            hashParms["chkPf"] = "0";
            hashParms["chkPe"] = "0";
            hashParms["chkRed"] = "0";
            // The bill types are sent as one comma-separated string. ZKClick and Config_Click send
            // the same list.
            hashParms["billType"] = "11,45,305,141,160,215,402,403,405,12,46";
            hashParms["PriceMode"] = "0";
            hashParms["dtypeid"] = "";
            hashParms["atypeid"] = "";
            hashParms["chrFlag"] = "1";
            hashParms["stypeid"] = UserInfo.StypeID;
            hashParms["unitconvert"] = "3";
            hashParms["ptypeproperty"] = "0";
            hashParms["ptypecategoryid"] = "";
            // The row count comes from the server context key "rep1top". Convert.ToInt32 turns
            // null into 0 and throws on text that is not a number.
            hashParms["top"] = Convert.ToInt32(this.ServerContext["rep1top"]);
            // A tjtype of 0 matches the "total" column read in the callback below.
            hashParms["tjtype"] = 0;
           

            // The waiting indicator is switched off before this background query.
            Service.EnableShowWaiting = false;
            // Each returned row becomes one point, with fullname as the label and total as the
            // value. The series is then put in a new data source, and assigning that source to
            // chartpie shows it.
            Service.getSaleTop(hashParms, (kfalltaskover) =>
            {
                foreach (IHashObject item in kfalltaskover)
                {

                    this.saletop5.AddCoordinate(item.GetValue<string>("fullname"), item.GetValue<decimal>("total"));
                }
                chartDataSourceBugDatas.ChartItems.Add(this.saletop5);
                chartpie.DataSource = chartDataSourceBugDatas;
            });
        }

        private void ZKClick(object sender, EventArgs e)
        {
            // Same filters as GetChartContent, except that top is fixed at 20 instead of the
            // server-context value.
            IHashObject hashParms = new HashObject();
            hashParms["startDate"] = SysData.MothFirstDay;
            hashParms["endDate"] = DateTime.Now.ToShortDateString();
            hashParms["inputType"] = "B";
            hashParms["chkDiscountQuery"] = "0";
            hashParms["parid"] = "00000";
            hashParms["ptypeid"] = "";
            hashParms["btypeid"] = "";
            hashParms["dealbtypeid"] = "";
            hashParms["etypeid"] = "";
            hashParms["etypeid1"] = "";
            hashParms["ktypeid"] = "";
            hashParms["userCode"] = "";
            hashParms["fullName"] = "";
            hashParms["chvOperatorID"] = UserInfo.UserID;
            hashParms["delView"] = "0";
            hashParms["chkDx"] = "0";
            hashParms["chkXs"] = "0";
            hashParms["chkPf"] = "0";
            hashParms["chkPe"] = "0";
            hashParms["chkRed"] = "0";
            hashParms["billType"] = "11,45,305,141,160,215,402,403,405,12,46";
            hashParms["PriceMode"] = "0";
            hashParms["dtypeid"] = "";
            hashParms["atypeid"] = "";
            hashParms["chrFlag"] = "1";
            hashParms["stypeid"] = UserInfo.StypeID;
            hashParms["unitconvert"] = "3";
            hashParms["ptypeproperty"] = "0";
            hashParms["ptypecategoryid"] = "";
            hashParms["top"] = 20;
            hashParms["tjtype"] = 0;

            // The action is created through ObjectFactory, given copies of the parameters in
            // PageParams, and opened as an MDI page.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(A8NavTopChartBaseAction));
            hashParms.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        private void Config_Click(object sender, EventArgs e)
        {
            ImageButton tmpBtn = sender as ImageButton;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(A8NavSaleTop5SelectorAction));
            // The Ok handler is attached to this new action's form after it is shown modally. It
            // runs the query only when the selector confirms.
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => 
            {
                IHashObject hashParms;
                ChartDataSource chartDataSourceBugDatas = new ChartDataSource();
                chartDataSourceBugDatas.ChartItems.Remove(this.saletop5);
                // SaveData returns the chosen options read below: sjfw (date range), stypeid, top,
                // mode and tjtype.
                IHashObject parm = action.Form.SaveData();

                hashParms = new HashObject();

                // Ranges are inclusive. For example, on the 10th, "2" gives the 4th to the 10th
                // (seven days) and "3" gives twenty-nine days back to today. A code outside 0–5
                // sets no dates at all.
                if (parm["sjfw"].ToString() == "0")//当天
                {
                    hashParms["startDate"] = DateTime.Now.ToShortDateString();
                    hashParms["endDate"] = DateTime.Now.ToShortDateString();

                }
            
                else if (parm["sjfw"].ToString() == "1")//昨天
                {
                    hashParms["startDate"] = DateTime.Now.AddDays(-1).ToShortDateString();
                    hashParms["endDate"] = DateTime.Now.AddDays(-1).ToShortDateString();
                }

                else if (parm["sjfw"].ToString() =="2")//最近一周
                {
                    hashParms["startDate"] = DateTime.Now.AddDays(-6).ToShortDateString();
                    hashParms["endDate"] = DateTime.Now.ToShortDateString();
                }
                else if (parm["sjfw"].ToString() == "3")//最近一个月
                {
                    hashParms["startDate"] = DateTime.Now.AddDays(-29).ToShortDateString();
                    hashParms["endDate"] = DateTime.Now.ToShortDateString();
                }
                else if (parm["sjfw"].ToString() == "4")//本月
                {
                    hashParms["startDate"] = SysData.MothFirstDay;
                    hashParms["endDate"] = DateTime.Now.ToShortDateString();
                }
                else if (parm["sjfw"].ToString() =="5")//本年
                {
                    // Today is formatted as "yyyy-01-01" and parsed back, which gives 1 January of
                    // the current year.
                    hashParms["startDate"] = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).ToShortDateString();
                    hashParms["endDate"] =DateTime.Now.ToShortDateString();
                }
                hashParms["inputType"] = "B";
                hashParms["chkDiscountQuery"] = "0";
                hashParms["parid"] = "00000";
                hashParms["ptypeid"] = "";
                hashParms["btypeid"] = "";
                hashParms["dealbtypeid"] = "";
                hashParms["etypeid"] = "";
                hashParms["etypeid1"] = "";
                hashParms["ktypeid"] = "";
                hashParms["userCode"] = "";
                hashParms["fullName"] = "";
                hashParms["chvOperatorID"] = UserInfo.UserID;
                hashParms["delView"] = "0";
                hashParms["chkDx"] = "0";
                hashParms["chkXs"] = "0";
                hashParms["chkPf"] = "0";
                hashParms["chkPe"] = "0";
                hashParms["chkRed"] = "0";
                hashParms["billType"] = "11,45,305,141,160,215,402,403,405,12,46";
                hashParms["PriceMode"] = "0";
                hashParms["dtypeid"] = "";
                hashParms["atypeid"] = "";
                hashParms["chrFlag"] = "1";
                // Store and count come from the selector instead of UserInfo and the server
                // context. The chosen mode is also sent.
                hashParms["stypeid"] = parm["stypeid"];
                hashParms["unitconvert"] = "3";
                hashParms["ptypeproperty"] = "0";
                hashParms["ptypecategoryid"] = "";
                hashParms["top"] = parm["top"];
                hashParms["mode"] = parm["mode"];
                // "0" keeps tjtype 0; any other value is sent as 1. This choice also decides which
                // column the callback reads.
                if (parm["tjtype"].ToString() == "0")
                {
                    hashParms["tjtype"] = 0;
                }
                else
                {
                    hashParms["tjtype"] = 1;
                }
                this.Service.getSaleTop(hashParms, (kfalltaskover) =>
                {
                    // A fresh series drops the points from earlier loads, so the chart shows only
                    // this result.
                    this.saletop5 = new ChartItem();
                    this.chartpie.ShowInLegend = false;
                    // "0" draws a one-colour bar chart, "1" a doughnut with five colours, and "2"
                    // a one-colour pie. Any other value leaves the chart type and colours as they
                    // were.
                    if (parm["mode"].ToString() == "0")
                    {
                        this.chartpie.Mode = ChartMode.Bar;
                        this.chartpie.ColorSetType = "#2197f4";

                    }
                    else if (parm["mode"].ToString() == "1")
                    {
                        this.chartpie.Mode = ChartMode.Doughnut;
                        this.chartpie.ColorSetType = "#F8B700,#5979fa,#2298f9,#3bc2ff,#4edfb1";
                    }
                    else if (parm["mode"].ToString() == "2")
                    {
                        this.chartpie.Mode = ChartMode.Pie;
                        this.chartpie.ColorSetType = "#50deb1";
                    }


                    // The tag shows the chosen count. The title joins the name from
                    // getReportName(1) with that count, so a count of 10 adds "10" to the name.
                    this.tag.Value = parm["top"];
                    this.LbTitle.Text = this.Service.getReportName(1) + parm["top"];
                    this.chartpie.ViewPlane = true;
                    chartpie.View3D = false;
                    // With tjtype "0" each point's value is the row's total; otherwise it is
                    // sum_qty, so the chart measures amount or quantity to match the request.
                    if (parm["tjtype"].ToString() == "0")
                    {
                        foreach (IHashObject item in kfalltaskover)
                        {
                            this.saletop5.AddCoordinate(item.GetValue<string>("fullname"), item.GetValue<decimal>("total"));
                        }
                    }
                    else
                    {
                        foreach (IHashObject item in kfalltaskover)
                        {
                            this.saletop5.AddCoordinate(item.GetValue<string>("fullname"), item.GetValue<decimal>("sum_qty"));
                        }
                    }
                    chartDataSourceBugDatas.ChartItems.Add(this.saletop5);




                    // Assigning the new data source replaces what the chart was showing.
                    chartpie.DataSource = chartDataSourceBugDatas;


                });
            };
        }

    }
}
