/*
 * Wires a chart screen's selector, mode list and Top number to A8NavCashBankChartBaseAction,
 * sending each Change event to its own handler, while the chart is fetched and left without
 * events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
namespace CarpaClient.NavUrl {
    public class A8NavCashBankChartBaseForm:Form {
        internal Galbenia.Windows.Controls.Chart chart;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.RadioButtonList mode;
        internal Galbenia.Windows.Controls.NumberEdit Top;
        protected override void InitializeAction() {
            this.chart = base.GetControl<Galbenia.Windows.Controls.Chart>("chart");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.mode = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("mode");
            this.Top = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Top");
            // The cast runs after all lookups, so if Action holds another action type the method
            // fails with every field set but no event wired.
            A8NavCashBankChartBaseAction action = ((A8NavCashBankChartBaseAction)(this.Action));
            this.stypeFullName.Change += new System.EventHandler(action.doChangestype);
            this.mode.Change += new System.EventHandler(action.doRadioButtonListChange);
            this.Top.Change += new System.EventHandler(action.doChangeTop);
        }
    }
}
