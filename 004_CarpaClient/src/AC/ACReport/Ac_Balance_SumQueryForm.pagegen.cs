/*
 * Looks up three controls by name when the framework calls InitializeAction and keeps them in
 * fields. It then subscribes the action's DoSelect to grid selection changes and DoQuery to one
 * button's click.
 */
namespace CarpaClient.AC.ACReport {
    public class Ac_Balance_SumQueryForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.TextLabel Stype;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.Stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Stype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast ties this form to Ac_Balance_SumQueryAction, so a non-null action of any
            // other type throws InvalidCastException here, before either handler is attached.
            Ac_Balance_SumQueryAction action = (Ac_Balance_SumQueryAction)base.Action;
            grid.SelectionChanged += new System.EventHandler(action.DoSelect);
            __button1.Click += new System.EventHandler(action.DoQuery);
        }
    }
}
