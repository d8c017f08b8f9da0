/*
 * Binds a chart screen with five inputs to A8NavTopChartBaseAction: the selector, total type, mode
 * list, Top count and the Dropsjfw drop-down each call a separate handler when their value
 * changes. Controls are fetched by name first and subscribed afterwards, so the handlers are
 * attached to assigned fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using SelneFen.NavUrl;
namespace CarpaClient.NavUrl {
    public class A8NavTopChartBaseForm:Form {
        internal Galbenia.Windows.Controls.Chart chart;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.DropDownEdit totalType;
        internal Galbenia.Windows.Controls.RadioButtonList mode;
        internal Galbenia.Windows.Controls.NumberEdit Top;
        internal Galbenia.Windows.Controls.DropDownEdit Dropsjfw;
        protected override void InitializeAction() {
            this.chart = base.GetControl<Galbenia.Windows.Controls.Chart>("chart");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.totalType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("totalType");
            this.mode = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("mode");
            this.Top = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Top");
            // Dropsjfw is the only input here besides the selector, total type, mode and Top. Its
            // changes go to dochangetime, which is a different handler from the doChange that
            // totalType uses.
            this.Dropsjfw = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Dropsjfw");
            A8NavTopChartBaseAction action = ((A8NavTopChartBaseAction)(this.Action));
            this.stypeFullName.Change += new System.EventHandler(action.doChangestype);
            this.totalType.Change += new System.EventHandler(action.doChange);
            this.mode.Change += new System.EventHandler(action.doRadioButtonListChange);
            this.Top.Change += new System.EventHandler(action.doChangeTop);
            this.Dropsjfw.Change += new System.EventHandler(action.dochangetime);
        }
    }
}
