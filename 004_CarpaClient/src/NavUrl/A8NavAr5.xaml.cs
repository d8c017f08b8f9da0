/*
 * Dashboard chart panel that sizes itself from the host window. On load it asks the server for the
 * user's "viewrep2" setting. It then either charts the top-N rows (label fullname, value qmtotal)
 * or hides its title, buttons and chart. The navartop5 field holds the current chart series and is
 * shared by the first load and by reconfiguration. The config button opens a selector dialog, and
 * on OK the panel queries again and redraws with the chosen count, chart mode and colors. A
 * separate click opens a larger chart page in MDI.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Start.Proxy;
using Carpa.Net;
namespace CarpaClient.NavUrl
{
    [WebServiceProxyType(typeof(CarpaServer.Start.Proxy.A8StartServiceProxy))]
    public partial class A8NavAr5 : Form
    {
        public A8StartServiceProxy Service
        {
            get { return (A8StartServiceProxy)base.Service; }
        }
        /// <summary>
        /// The first load adds coordinates to this instance. The config handler replaces it with a
        /// fresh ChartItem before adding rows, so old coordinates are not carried over.
        /// </summary>
        ChartItem navartop5 = new ChartItem();
        public A8NavAr5()
        {
            InitializeComponent();
            // Example: a host height of 900 gives 900 - 388 - 130 = 382 for the form. The layout
            // and border get 378 and the chart gets 352.
            form.Height = Application.Current.Host.Content.ActualHeight - 194 * 2 - 130;
            LayoutRoot.Height = form.Height - 4;
            rootBorder.Height = form.Height - 4;
            chartpie.Height = form.Height - 30;
            // Example: a host width of 1212 gives a chart width of (1212 - 212) / 3 ≈ 333.3.
            // HsWidth is then about 188.3.
            chartpie.Width = (Application.Current.Host.Content.ActualWidth - 212) / 3;
            HsWidth.Width = chartpie.Width - 145;
            this.Loaded += new EventHandler(formLoaded);
        }

        private void formLoaded(object sender, EventArgs e)
        {
            // Only the exact value "1" shows the chart. Any other reply hides the title, both
            // buttons and the chart.
            this.Service.getNavUserConfig("viewrep2", (rValue)=> { 
            if (rValue == "1")
            {
                GetChartContent();
            }
            else
            {
                LbTitle.IsVisible = false;
                btn_ar.IsVisible = false;
                btn_cq.IsVisible = false;
                chartpie.IsVisible = false;
            }
            });
            
        }

        private void GetChartContent()
        {
            IHashObject parm = new HashObject();
            parm["OperatorID"] = UserInfo.UserID;
            parm["stypeid"] = UserInfo.StypeID;
            parm["includear"] = "0";
            // Convert.ToInt32 turns a null "rep2top" value into 0.
            parm["top"] = Convert.ToInt32(ServerContext["rep2top"]);
            ChartDataSource chartDataSourceBugDatas = new ChartDataSource();
            // Turns off the waiting indicator so this background load does not block the page.
            this.Service.EnableShowWaiting = false;
            this.Service.getNavArTop(parm, (kfalltaskover) =>
            {
                foreach (IHashObject item in kfalltaskover)
                {
                    this.navartop5.AddCoordinate(item.GetValue<string>("fullname"), item.GetValue<decimal>("qmtotal"));
                }
                // The series is added only after every row has been added to it. Assigning
                // DataSource afterwards makes the chart draw the finished data.
                chartDataSourceBugDatas.ChartItems.Add(this.navartop5);
                chartpie.DataSource = chartDataSourceBugDatas;
            }
          );
        }
        /// <summary>
        /// Opens the detailed chart page in MDI. The row count is fixed at 20 and includear is "0",
        /// and these values are copied into the new action's page parameters.
        /// </summary>
        private void ZKClick(object sender, EventArgs e)
        {
            IHashObject parm = new HashObject();
            parm["OperatorID"] = UserInfo.UserID;
            parm["stypeid"] = UserInfo.StypeID;
            parm["includear"] = "0";
            parm["top"] = 20;
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(A8NavAr5ChartBaseAction));
            parm.CopyTo(action.PageParams);
            action.ExecuteMDI();

        }
        private void Config_Click(object sender, EventArgs e)
        {
            ImageButton remarkButton = sender as ImageButton;
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(A8NavAr5SelectorAction));
            action.ExecuteModal();
            // The handler runs when the selector dialog is confirmed. It reads the dialog's saved
            // values (stypeid, tjtype, top, mode) to build the new query.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                ChartDataSource chartDataSourceBugDatas = new ChartDataSource();
                chartDataSourceBugDatas.ChartItems.Remove(navartop5);
                IHashObject parm = action.Form.SaveData();
                IHashObject vals = new HashObject();
                vals["OperatorID"] = UserInfo.UserID;
                // An empty store type falls back to "00001".
                vals["stypeid"] = parm["stypeid"].ToString() == "" ? "00001" : parm["stypeid"];
                // The mapping is inverted: tjtype "0" sends includear "1", and any other tjtype
                // sends "0".
                vals["includear"] = parm["tjtype"].ToString() == "0" ? "1" : "0" ;
                vals["top"] = parm["top"];
                vals["mode"] = parm["mode"];
                Service.getNavArTop(vals, (kfalltaskover) =>
                {
                    navartop5 = new ChartItem();
                    chartpie.ShowInLegend = false;
                    // Modes "0", "1" and "2" choose 3D, pie and hidpie, each with its own color
                    // list. Any other mode keeps the previous mode and colors.
                    if (parm["mode"].ToString() == "0")
                    {
                        chartpie.Mode = ChartMode._3D;
                        chartpie.ColorSetType = "#2197f4";
                    }
                    else if (parm["mode"].ToString() == "1")
                    {
                        chartpie.Mode = ChartMode.pie;
                        chartpie.ColorSetType = "#F8B700,#5979fa,#2298f9,#3bc2ff,#4edfb1";

                    }
                    else if (parm["mode"].ToString() == "2")
                    {
                        chartpie.Mode = ChartMode.hidpie;
                        chartpie.ColorSetType = "#50deb1";
                    }
                    tag.Value = parm["top"];
                    // The title is the report name followed by the count. For example, top 10
                    // gives the name with "10" appended.
                    LbTitle.Text = Service.getReportName(2) + parm["top"];
                    chartpie.ViewPlane = true;
                    chartpie.View3D = false;

                    foreach (IHashObject item in kfalltaskover)
                    {
                        navartop5.AddCoordinate(item.GetValue<string>("fullname"), item.GetValue<decimal>("qmtotal"));
                    }
                    chartDataSourceBugDatas.ChartItems.Add(navartop5);
                    chartpie.DataSource = chartDataSourceBugDatas;
                });
            };

        }
    }
}
