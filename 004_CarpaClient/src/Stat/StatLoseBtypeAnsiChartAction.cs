/*
 * Drives a chart page whose form is loaded from a gaml file by CreateForm. On initialize it sizes
 * the chart from the application host height. A radio button list switches the chart mode, and a
 * zoom selector rescales the chart from a fixed base size.
 */
using System;
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
///////////////////////////////////////////////////////////////
//    * 创建时间   : 2015/9/22 15:53
//    * 描    述   : 供应商进货统计表(柱形图)
///////////////////////////////////////////////////////////////
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Base;
using CarpaServer.Stat.Proxy;
namespace CarpaClient.Stat
{
    /// <summary>
    /// StatLoseBtypeAnsiChartAction Class
    /// </summary>
    public class StatLoseBtypeAnsiChartAction : PageAction<StatLoseBtypeAnsiChartForm, StatLoseBtypeAnsiChartServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Size appSize = UIUtils.ApplicationHostSize;
            // Subtracts a fixed 230 from the host height, so a host 800 high gives a chart 570
            // high, while the width stays at 900.
            Form.chart.Height = appSize.Height - 230;
            Form.chart.Width = 900;
        }

        internal void doRadioButtonListChange(object sender, EventArgs e)
        {
            // The radio button list's selected value is cast directly to ChartMode, so its items
            // must carry ChartMode values.
            ChartMode chartMode=  (ChartMode)(sender as Galbenia.Windows.Controls.RadioButtonList).Value;
           
            Form.chart.Mode = chartMode;
        }

        internal void doZoomChange(object sender, EventArgs e)
        {
            double width = 0;
            double height = 0;
            double a8ZoomValue = Convert.ToDouble(Form.factor.SelectedText);
            // Scales a fixed base of 900 by 620, so a factor of 1.5 gives 1350 wide by 930 high;
            // this base height does not depend on the host height used in Initialize.
            width = 900 * a8ZoomValue;
            height = 620 * a8ZoomValue;
            Form.chart.Height = height;
            Form.chart.Width = width;

        }

        public StatLoseBtypeAnsiChartAction(StatLoseBtypeAnsiChartForm form)
            : base(form)
        {

        }

        public StatLoseBtypeAnsiChartAction()
        {

        }


        /////////////////////////////////////////////////////////////////
        //    * @Attribute  : Abstract Method
        /////////////////////////////////////////////////////////////////

        protected override StatLoseBtypeAnsiChartForm CreateForm()
        {
            string url = "Stat/StatLoseBtypeAnsiChart.gaml";

            return GamlReader.LoadForm<StatLoseBtypeAnsiChartForm>(url);
        }
     

    }
}
