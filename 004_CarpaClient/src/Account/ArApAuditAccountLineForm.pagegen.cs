/*
 * Fills the form's fields by name and connects its grid and two buttons to the action.
 * Double-clicking a grid row and clicking __button1 both run doShowDetail. RowMouseEnter hands its
 * own event args to doRowMouseEnter, and showZero goes to IfShowZero.
 */
namespace CarpaClient.Account {
    public class ArApAuditAccountLineForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel cLable;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button showZero;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.cLable = this.GetControl<Galbenia.Windows.Controls.TextLabel>("cLable");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.showZero = this.GetControl<Galbenia.Windows.Controls.Button>("showZero");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            ArApAuditAccountLineAction action = (ArApAuditAccountLineAction)base.Action;
            grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
            // RowMouseEnter uses the generic EventHandler, so doRowMouseEnter receives
            // DataGridRowMouseEnterEventArgs rather than plain EventArgs.
            grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            showZero.Click += new System.EventHandler(action.IfShowZero);
            // This is the same handler as the row double-click, so the button and the grid share
            // one path for showing details.
            __button1.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
