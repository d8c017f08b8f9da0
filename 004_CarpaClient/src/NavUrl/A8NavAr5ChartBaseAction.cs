/*
 * Shows a top-N receivables chart and reloads it whenever the total type, top count or stype
 * selector changes. Initialize sizes the chart from the application host size, sets the series
 * colours, and shows the stype selector only when the product name is A8. The three change
 * handlers each build chart parameters from a clone of Form.PageParams with the same defaults: top
 * 20, total type 0 and the user's own StypeID. They then set the chart mode and refresh.
 * doRadioButtonListChange only switches the mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.NavUrl
{
    /// <summary>
    /// 应收账款图表
    /// </summary>
    public class A8NavAr5ChartBaseAction
        : PageAction<A8NavAr5ChartBaseForm, A8NavAr5ChartBaseServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// <para>页面初始化的时候要做的业务可以写在这个方法里（可选）</para>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            #region 业务数据初始化
            Form.stypeFullName.IsVisible = AppUtilsClient.produceName == "A8";
            Size size = UIUtils.ApplicationHostSize;
            // The chart fills the host area less fixed margins; for example, a 1280 x 800 host
            // gives a chart 1250 wide and 620 high.
            Form.chart.Height = size.Height - 180;
            Form.chart.Width = size.Width - 30;

            Form.chart.ColorSetType = "#F8B700,#5979fa,#2298f9,#3bc2ff,#4edfb1";
            #endregion
        }

        /// <summary>
        /// 选择数字：按应收账款按金额显示不包含暂挂，按应收账款显示包含暂挂
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChange(object sender, EventArgs e)
        {
            var param = Form.PageParams.Clone();
            string totalType = "0";
            if (Form.totalType.Value != null)
            {
                totalType = Form.totalType.Value.ToString();
            }
            // Total type 0 or 1 sets includear to the same value; any other value leaves whatever
            // includear the PageParams clone already held.
            if (totalType == "0")
            {
                param["includear"] = "0";
            }
            else if (totalType == "1")
            {
                param["includear"] = "1";
            }

            // The Top selector value must parse as an integer; with no selection, top is 20.
            int top = 20;
            if (Form.Top.Value != null)
            {
                top = int.Parse(Form.Top.Value.ToString());
            }
            param["top"] = top;

            // Without a stype selection, the logged-in user's StypeID is used.
            string stypeid = UserInfo.StypeID;
            if (Form.stypeFullName.Value != null)
            {
                stypeid = Form.stypeFullName.Value.ToString();
            }
            param["stypeid"] = stypeid;

            // Form.mode.Value is unboxed straight to ChartMode, so the mode list must hold a value
            // whenever these handlers run.
            ChartMode mode = (ChartMode)Form.mode.Value;
            Form.chart.Mode = mode;
            Form.chart.Refresh(param);
        }

        /// <summary>
        /// 选择柱状图 饼图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRadioButtonListChange(object sender, EventArgs e)
        {
            // The sender is the mode list. Only the display mode changes; the chart data is not
            // reloaded.
            ChartMode mode = (ChartMode)(sender as RadioButtonList).Value;

            Form.chart.Mode = mode;
        }

        /// <summary>
        /// 选择TOP：top20，top30，top40，top50
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeTop(object sender, EventArgs e)
        {
            var param = Form.PageParams.Clone();
            int top = 20;
            if (Form.Top.Value != null)
            {
                top = int.Parse(Form.Top.Value.ToString());
            }
            param["top"] = top;

            string totalType = "0";
            if (Form.totalType.Value != null)
            {
                totalType = Form.totalType.Value.ToString();
            }
            // Unlike doChange, this handler passes the total type as tjtype and leaves includear
            // as it came from PageParams.
            if (totalType == "0")
            {
                param["tjtype"] = "0";
            }
            else if (totalType == "1")
            {
                param["tjtype"] = "1";
            }

            string stypeid = UserInfo.StypeID;
            if (Form.stypeFullName.Value != null)
            {
                stypeid = Form.stypeFullName.Value.ToString();
            }
            param["stypeid"] = stypeid;

            // The title follows the top count, so top 30 gives a title ending in TOP30; doChange
            // does not set the title.
            Form.chart.Title = "应收账款TOP" + param["top"];

            ChartMode mode = (ChartMode)Form.mode.Value;
            Form.chart.Mode = mode;
            Form.chart.Refresh(param);
        }

        /// <summary>
        /// 选择业务员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangestype(object sender, EventArgs e)
        {
            // Builds the same parameters and title as doChangeTop, so a change of stype keeps the
            // chosen top count and total type.
            var param = Form.PageParams.Clone();

            int top = 20;
            if (Form.Top.Value != null)
            {
                top = int.Parse(Form.Top.Value.ToString());
            }
            param["top"] = top;

            string totalType = "0";
            if (Form.totalType.Value != null)
            {
                totalType = Form.totalType.Value.ToString();
            }
            if (totalType == "0")
            {
                param["tjtype"] = "0";
            }
            else if (totalType == "1")
            {
                param["tjtype"] = "1";
            }

            string stypeid = UserInfo.StypeID;
            if (Form.stypeFullName.Value != null)
            {
                stypeid = Form.stypeFullName.Value.ToString();
            }
            param["stypeid"] = stypeid;

            Form.chart.Title = "应收账款TOP" + param["top"];

            ChartMode mode = (ChartMode)Form.mode.Value;
            Form.chart.Mode = mode;
            Form.chart.Refresh(param);
        }

        public A8NavAr5ChartBaseAction(A8NavAr5ChartBaseForm form)
            : base(form)
        {
        }

        public A8NavAr5ChartBaseAction()
        {
        }

        #region 重写CreateForm方法
        /// <summary>
        /// 重写CreateForm方法
        /// <para>创建当前页面实例并返回</para>
        /// </summary>
        /// <returns>返回当前页面实例</returns>
        protected override A8NavAr5ChartBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<A8NavAr5ChartBaseForm>("NavUrl/A8NavAr5ChartBase.gaml");
        }

        #endregion
    }
}
