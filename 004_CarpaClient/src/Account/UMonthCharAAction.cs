/*
 * Page action for a chart form loaded from Account/UMonthCharA.gaml. Initialize sets the chart's
 * decimal scale after base setup. One handler asks the chart to save itself as an image, and the
 * other switches the chart's display mode from a radio-button list.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class UMonthCharAAction : PageAction<UMonthCharAForm, UMonthCharAServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.chart.DecimalScale = 8;
        }

        internal void DoSaveAs(object sender, EventArgs e)
        {
            Form.chart.SaveImage();
        }

        internal void doRadioButtonListChange(object sender, EventArgs e)
        {
            // The list's Value is cast directly to ChartMode, so every radio item's value must be
            // a ChartMode member.
            ChartMode mode = (ChartMode)(sender as RadioButtonList).Value;
            Form.chart.Mode = mode ;
        }

        public UMonthCharAAction(UMonthCharAForm form) : base(form) { }

        public UMonthCharAAction(){}

        protected override UMonthCharAForm CreateForm()
        {
            return GamlReader.LoadForm<UMonthCharAForm>("Account/UMonthCharA.gaml");
        }
    }
}
