/*
 * Attaches an InitPtypeSerialSelectAction to a multi-select grid. Enter on a row, a change of
 * selection, a change in the multi-select column and a click on __button1 each reach their own
 * handler.
 */
#pragma warning disable 1591

namespace CarpaClient.Serial {
    
    
    /// <summary>
    /// InitPtypeSerialSelectForm
    /// </summary>
    public class InitPtypeSerialSelectForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is only a local here, but its Change subscription to
            // doCheckSelect remains after InitializeAction returns.
            global::Galbenia.Windows.Controls.MultiSelectColumn @__卍grid卍multiSelectColumn1 = this.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            InitPtypeSerialSelectAction @__binder = ((InitPtypeSerialSelectAction)(this.Action));
            this.grid.RowEnterPress += new global::System.EventHandler<global::System.ComponentModel.CancelEventArgs>(@__binder.doRowEnterPress);
            // SelectionChanged goes to doSelectOneRecord, separate from the column's
            // doCheckSelect, so the two kinds of change are handled separately.
            this.grid.SelectionChanged += new global::System.EventHandler(@__binder.doSelectOneRecord);
            @__卍grid卍multiSelectColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(@__binder.doCheckSelect);
            @__button1.Click += new global::System.EventHandler(@__binder.doBtnOkClick);
        }
    }
}
#pragma warning restore 1591
