namespace CarpaClient.Demo {
    using System;
    using CarpaClient.Controls;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class DressGridBaseInfoDemoForm : Form {
        internal RadioButtonList ddeDisplayMode;
        internal CheckBox cbShowTotal;
        internal DressGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.ddeDisplayMode = this.GetControl<RadioButtonList>("ddeDisplayMode");
            this.cbShowTotal = this.GetControl<CheckBox>("cbShowTotal");
            this.grid = this.GetControl<DressGrid>("grid");
            DressGridBaseInfoDemoAction action = (DressGridBaseInfoDemoAction) this.Action;
            this.ddeDisplayMode.Change += new EventHandler(action.DoChangeDisplayMode);
            this.cbShowTotal.Change += new EventHandler(action.DoChangeShowTotal);
            this.grid.SelectionChanged += new EventHandler(action.DoSelectionChanged);
        }
    }
}
