/*
 * Wires a selector form made of a filter box, an IsZero check box, a grid with a multi-select
 * column, an add button with a spacer and two other buttons, and sends their events to
 * CargoSelectorAction. It also subscribes the form's own Loading event. Filtering is reachable
 * from two controls, and so is doBtnSelectClick.
 */
#pragma warning disable 1591

namespace CarpaClient.Common {
    
    public class CargoSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit filter;
        
        internal Galbenia.Windows.Controls.CheckBox IsZero;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button btnAdd;
        
        internal Galbenia.Windows.Controls.HSpacer HSpacerAdd;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            this.IsZero = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsZero");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.HSpacerAdd = this.GetControl<Galbenia.Windows.Controls.HSpacer>("HSpacerAdd");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CargoSelectorAction __action = ((CargoSelectorAction)(this.Action));
            // Loading is subscribed inside InitializeAction, so DoFormLoading only sees Loading
            // events raised after this line runs.
            this.Loading += new System.EventHandler(__action.DoFormLoading);
            this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doFilter);
            this.IsZero.Change += new System.EventHandler(__action.doShowCargoZero);
            __button1.Click += new System.EventHandler(__action.doFilter);
            this.grid.RowDoubleClick += new System.EventHandler(__action.doRowDblClick);
            // doBtnSelectClick serves both Enter on a grid row, which passes CancelEventArgs, and
            // __button2's click, which passes EventArgs. Its second parameter must therefore be
            // EventArgs or object.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__action.doBtnSelectClick);
            // CellRendering hands DataGridCellRenderingEventArgs to doCellRendering, at cell
            // level, whereas SubjectItemizedForm hooks RowRendering at row level.
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(__action.doCellRendering);
            // The multi-select column stays local; only this Change subscription, with
            // ColumnChangeEventArgs, uses it.
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doCheckSelect);
            this.btnAdd.Click += new System.EventHandler(__action.doAddCargo);
            __button2.Click += new System.EventHandler(__action.doBtnSelectClick);
        }
    }
}

#pragma warning restore 1591
