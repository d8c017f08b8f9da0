/*
 * Drives a chart page that ranks the top N cash and bank entries. Initialize sizes the chart to
 * the host window and shows the stypeFullName field only for the A8 product. Each change handler
 * builds a query from a copy of the page parameters plus the chosen top count and stype id, then
 * sets the title and chart mode and refreshes the chart. The radio-button handler switches only
 * the chart mode and reloads no data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using CarpaClient;
using CarpaClient.Plug;
using CarpaServer.Stat.Proxy;
using CarpaServer;
using CarpaClient.Common;

namespace CarpaClient.NavUrl
{
    public class A8NavCashBankChartBaseAction : PageAction<A8NavCashBankChartBaseForm, A8NavCashBankChartBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The comparison yields 1 or 0, and "> 0" turns that back into a bool, so the field is
            // visible only when produceName equals "A8".
            Form.stypeFullName.IsVisible = (AppUtilsClient.produceName == "A8" ? 1 : 0) > 0;
            Size size = UIUtils.ApplicationHostSize;
            // The chart fills the host window minus fixed margins: a 1024x768 host gives a chart
            // 994 wide and 588 high.
            Form.chart.Height = size.Height - 180;
            Form.chart.Width = size.Width - 30;

            Form.chart.ColorSetType = "#F8B700,#5979fa,#2298f9,#3bc2ff,#4edfb1";
        }

        public void doRadioButtonListChange(object sender, EventArgs e)
        {
            // The sender must be a RadioButtonList whose Value casts to ChartMode. Only the
            // display mode changes here and no query is sent.
            ChartMode chartMode = (ChartMode)(sender as RadioButtonList).Value;

            Form.chart.Mode = chartMode;

        }

        /// <summary>
        /// 更换top查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeTop(object sender, EventArgs e)
        {
            //查询新定义条件
            IHashObject queyrData = Form.PageParams.Clone();
            // The query is a clone, so adding top and stypeid leaves the page's own parameters
            // unchanged. Top defaults to 20 when the Top field is empty, and a non-numeric value
            // makes int.Parse throw.
            int top = 20;
            if (Form.Top.Value != null)
                top = int.Parse(Form.Top.Value.ToString());
            queyrData["top"] = top;
            // A value in stypeFullName, when present, replaces the user's own StypeID as the
            // stypeid sent with the query.
            String stypeid = UserInfo.StypeID;
            if (Form.stypeFullName.Value != null)
            {
                stypeid = Form.stypeFullName.Value.ToString();
            }
            queyrData["stypeid"] = stypeid;
            // The title carries the count actually used; the default of 20 gives a title ending in
            // TOP20.
            Form.chart.Title = "现金银行查询TOP" + queyrData["top"];

            ChartMode chartMode = (ChartMode)(Form.mode.Value);//变更模式
            Form.chart.Mode = chartMode;

            Form.chart.Refresh(queyrData);

        }
        /// <summary>
        /// Repeats every step of doChangeTop, so changing either field re-runs the full query with
        /// both current values.
        /// </summary>
        public void doChangestype(object sender, EventArgs e)
        {
            //查询新定义条件
            IHashObject queyrData = Form.PageParams.Clone();
            int top = 20;
            if (Form.Top.Value != null)
                top = int.Parse(Form.Top.Value.ToString());
            queyrData["top"] = top;
            String stypeid = UserInfo.StypeID;
            if (Form.stypeFullName.Value != null)
            {
                stypeid = Form.stypeFullName.Value.ToString();
            }
            queyrData["stypeid"] = stypeid;
            Form.chart.Title = "现金银行查询TOP" + queyrData["top"];

            ChartMode chartMode = (ChartMode)(Form.mode.Value);//变更模式
            Form.chart.Mode = chartMode;

            Form.chart.Refresh(queyrData);

        }
        public A8NavCashBankChartBaseAction(A8NavCashBankChartBaseForm form)
            : base(form)
        { }

        public A8NavCashBankChartBaseAction()
        { }

        protected override A8NavCashBankChartBaseForm CreateForm()
        {
            return GamlReader.LoadForm<A8NavCashBankChartBaseForm>("NavUrl/A8NavCashBankChartBase.gaml");
        }
    }
}
