/*
 * Wires a chart screen's four filter inputs to A8NavAr5ChartBaseAction, so that changing the
 * selector, total type, mode list or Top number calls its own handler. The chart is fetched but
 * gets no event, and the handlers are the only link this class sets up from the inputs to the
 * action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
namespace CarpaClient.NavUrl {
    public class A8NavAr5ChartBaseForm:Form {
        internal Galbenia.Windows.Controls.Chart chart;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.DropDownEdit totalType;
        internal Galbenia.Windows.Controls.RadioButtonList mode;
        internal Galbenia.Windows.Controls.NumberEdit Top;
        protected override void InitializeAction() {
            this.chart = base.GetControl<Galbenia.Windows.Controls.Chart>("chart");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.totalType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("totalType");
            this.mode = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("mode");
            this.Top = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Top");
            // Every control must be assigned before this point, because each subscription below
            // dereferences one of the fields, and a null field would throw on +=.
            A8NavAr5ChartBaseAction action = ((A8NavAr5ChartBaseAction)(this.Action));
            this.stypeFullName.Change += new System.EventHandler(action.doChangestype);
            this.totalType.Change += new System.EventHandler(action.doChange);
            this.mode.Change += new System.EventHandler(action.doRadioButtonListChange);
            this.Top.Change += new System.EventHandler(action.doChangeTop);
        }
    }
}
