/*
 * Drives a sales distribution chart. Initialize sets the chart's decimal scale to 8, a radio list
 * switches the chart mode, and a save action exports the chart as an image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.Report;
using Carpa.Collections;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace CarpaClient.SaleSystem
{
    public class USaleDistributepictureAction : PageAction<USaleDistributepictureForm, USaleDistributepictureServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            Form.chart.DecimalScale = 8;
        }

        internal void doRadioButtonListChange(object sender, EventArgs e)
        {
            // The radio list's Value must unbox to ChartMode, either as a boxed ChartMode or as
            // its underlying integer. The sender has to be a RadioButtonList for the Value lookup
            // to work.
            ChartMode chart = (ChartMode)(sender as RadioButtonList).Value;
            Form.chart.Mode = chart;
        }

        internal void DoSaveAs(object sender, EventArgs e)
        {
            // The chart control does all of the export work.
            Form.chart.SaveImage();
        }
        public USaleDistributepictureAction(USaleDistributepictureForm form)
            : base(form)
        {
        }

        public USaleDistributepictureAction() { }

        protected override USaleDistributepictureForm CreateForm()
        {
            return GamlReader.LoadForm<USaleDistributepictureForm>("SaleSystem/USaleDistributepicture.gaml");
        }

    }

}
