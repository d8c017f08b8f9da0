/*
 * Binds the dispatch settings form, one grid and three buttons, to a VirDraftSetAction: hovering a
 * grid row calls doRowMouseEnter, and the buttons call doSelAll, doClear and doOk.
 */
namespace CarpaClient.Service {
    
    
    /// <summary>
    /// 下发设置
    /// </summary>
    public class VirDraftSetForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button btnSelAll = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button btnClear = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The cast requires Action to be a VirDraftSetAction; any other type throws
            // InvalidCastException before wiring.
            VirDraftSetAction action = ((VirDraftSetAction)(this.Action));
            // RowMouseEnter passes DataGridRowMouseEnterEventArgs, so doRowMouseEnter runs on
            // hover, with no click or edit needed.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            btnSelAll.Click += new System.EventHandler(action.doSelAll);
            btnClear.Click += new System.EventHandler(action.doClear);
            btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
