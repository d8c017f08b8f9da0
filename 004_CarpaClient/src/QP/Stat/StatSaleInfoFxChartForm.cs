/*
 * Fetches a panel, a chart and a drop-down into fields, and routes two Change events, from an
 * unnamed radio list and from factor, to a StatSaleInfoFxChartAction.
 */
namespace CarpaClient.QP.Stat
{
    using Galbenia.Windows.Controls;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;
    using CarpaClient.QP.Stat;
    using CarpaClient.Utils;
    using System;

    public class StatSaleInfoFxChartForm : Form
    {
        internal HPanel oPie;
        internal Chart chart;
        internal DropDownEdit factor;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.oPie = base.GetControl<HPanel>("oPie");
            this.chart = base.GetControl<Chart>("chart");
            // __radioButtonList1 is a local, so the form keeps no reference to it; its
            // doRadioButtonListChange subscription is the only link set up for it here.
            RadioButtonList __radioButtonList1 = base.GetControl<RadioButtonList>("__radioButtonList1");
            this.factor = base.GetControl<DropDownEdit>("factor");
            StatSaleInfoFxChartAction action = (StatSaleInfoFxChartAction)this.Action;
            __radioButtonList1.Change += new System.EventHandler(action.doRadioButtonListChange);
            this.factor.Change += new System.EventHandler(action.doZoomChange);
        }
    }
}
