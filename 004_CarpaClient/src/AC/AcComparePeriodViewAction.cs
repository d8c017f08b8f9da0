/*
 * Drives a report page that compares accounting periods in a chart and a set of pie views.
 * Initialize sizes the main chart from the application host area and fills header labels from page
 * parameters and server context. The chart-mode radio list decides whether the main chart or the
 * multi-pie panel is shown. The zoom handler rescales every chart from one factor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.AC
{
    public class AcComparePeriodViewAction : ReportBasePager<AcComparePeriodViewForm, CarpaServer.AC.Proxy.AcComparePeriodViewServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The chart is sized from the host area, e.g. a 1280x800 host gives a 1180x500 chart;
            // the zoom handler later replaces these sizes with fixed base sizes times the factor.
            Size size = UIUtils.ApplicationHostSize;

            Form.chart.Width = size.Width - 100;
            Form.chart.Height = size.Height - 300;

            // For the "V3" product the branch label is hidden; otherwise it shows the "sfullname"
            // page parameter.
            if (AppUtilsClient.produceName == "V3")
                Form.branch.IsVisible = false;
            else
                Form.branch.Text = PageParams.GetValue<string>("sfullname");
            Form.atypename.Text = PageParams.GetValue<string>("atypename");
            Form.currency.Text = ServerContext["currency"].ToString(); 
        }

        public void doRadioButtonListChange(object sender, EventArgs e)
        {
            // The list value is cast straight to ChartMode, so each item's value must be a
            // ChartMode member.
            ChartMode mode = (ChartMode)(sender as RadioButtonList).Value;

            // Any mode other than Pie is applied to the main chart and shows oPie in place of
            // mPie; Pie leaves the chart's mode unchanged and only swaps which panel is visible.
            if (mode.ToString() != ChartMode.Pie.ToString())
            {
                this.Form.chart.Mode = mode;
                this.Form.oPie.IsVisible = true;
                this.Form.mPie.IsVisible = false;
            }
            else
            {
                Form.oPie.IsVisible = false;
                Form.mPie.IsVisible = true;
            }
        }
        /// <summary>
        /// 报表界面缩放调用事件
        /// </summary>
        public void doZoomChange(object sender, EventArgs e)
        {
            // The factor is parsed from the selected text, e.g. "1.5" gives a 1350x930 main chart
            // and pie panel and 630x450 small charts.
            double factor = Convert.ToDouble(Form.factor.SelectedText);
            Form.chart.Width = 900 * factor;
            Form.chart.Height = 620 * factor;
            Form.mPie.Width = 900 * factor;
            Form.mPie.Height = 620 * factor;


            Form.chart1.Width = 420 * factor;
            Form.chart1.Height = 300 * factor;
            Form.chart2.Width = 420 * factor;
            Form.chart2.Height = 300 * factor;
        }


        public AcComparePeriodViewAction(AcComparePeriodViewForm form) : base(form)
        {
        }

        public AcComparePeriodViewAction()
        {
        }

        protected override AcComparePeriodViewForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AcComparePeriodViewForm>("AC/AcComparePeriodView.gaml");
        }
    }
}
