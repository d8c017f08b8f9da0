/*
 * Fetches a filter text edit, a grid and two buttons, then wires the form's own Loading event,
 * filtering, row double-click and a select button to the action.
 */
namespace CarpaClient.Common {
    public class BranchInfoSelectorForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            BranchInfoSelectorAction action = (BranchInfoSelectorAction)base.Action;
            // Loading is the form's own event and is subscribed here, so onLoading only sees
            // Loading raised after InitializeAction has run.
            Loading += new System.EventHandler(action.onLoading);
            // doFilter is bound to both EnterPress and Click, so it must fit both delegate types,
            // either as one method taking EventArgs or as overloads.
            filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            __button1.Click += new System.EventHandler(action.doFilter);
            grid.RowDoubleClick += new System.EventHandler(action.doRowDblClick);
            __button2.Click += new System.EventHandler(action.doBtnSelectClick);
        }
    }
}
