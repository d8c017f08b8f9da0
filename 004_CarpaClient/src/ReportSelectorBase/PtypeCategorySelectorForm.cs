/*
 * Binds a tree-grid selector to PtypeCategorySelectorAction. Besides filtering and confirming, the
 * action receives grid events for Enter, double-click, BeforeDataBind and SelectionChanged,
 * changes in the grid's multi-select column, and clicks on two expand buttons.
 */
#pragma warning disable 1591

namespace CarpaClient.ReportSelectorBase {
    
    
    /// <summary>
    /// PtypeCategorySelectorForm
    /// </summary>
    public class PtypeCategorySelectorForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.TextEdit filter;
        
        internal global::CarpaClient.Controls.TreeGrid grid;
        
        internal global::Galbenia.Windows.Controls.Button btnExpandCurrent;
        
        internal global::Galbenia.Windows.Controls.Button btnExpandAll;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.filter = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("filter");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // grid is the assembly's TreeGrid rather than XWGrid.
            this.grid = this.GetControl<global::CarpaClient.Controls.TreeGrid>("grid");
            // The multi-select column is looked up as a separate control under its own name. It is
            // kept only as a local, while its Change subscription stays attached.
            global::Galbenia.Windows.Controls.MultiSelectColumn @__卍grid卍multiSelectColumn1 = this.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            global::Galbenia.Windows.Controls.Button @__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            this.btnExpandCurrent = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnExpandCurrent");
            this.btnExpandAll = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnExpandAll");
            PtypeCategorySelectorAction @__binder = ((PtypeCategorySelectorAction)(this.Action));
            this.filter.EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(@__binder.doFilter);
            @__button1.Click += new global::System.EventHandler(@__binder.doFilter);
            this.grid.RowEnterPress += new global::System.EventHandler<global::System.ComponentModel.CancelEventArgs>(@__binder.doEnterPress);
            this.grid.NonNextLayerDoubleClick += new global::System.EventHandler(@__binder.doRowDbClick);
            // doBindHistoryData runs on BeforeDataBind, so it acts before each bind of the grid
            // rather than after.
            this.grid.BeforeDataBind += new global::System.EventHandler(@__binder.doBindHistoryData);
            // Selection changes and checkbox changes use separate handlers, doGridRowSelectChanged
            // and doCheckBox, so moving the selection and ticking a box are reported separately.
            this.grid.SelectionChanged += new global::System.EventHandler(@__binder.doGridRowSelectChanged);
            // Change passes ColumnChangeEventArgs, unlike the plain EventHandler used by most
            // subscriptions here.
            @__卍grid卍multiSelectColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(@__binder.doCheckBox);
            @__button2.Click += new global::System.EventHandler(@__binder.doConfirm);
            this.btnExpandCurrent.Click += new global::System.EventHandler(@__binder.doOpenCur);
            this.btnExpandAll.Click += new global::System.EventHandler(@__binder.doOpenAll);
        }
    }
}
#pragma warning restore 1591
