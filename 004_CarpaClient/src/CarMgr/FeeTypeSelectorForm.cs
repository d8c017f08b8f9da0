/*
 * Wires a selector form made of a filter text box, a grid, an add button with a spacer and two
 * unnamed buttons, and sends their events to FeeTypeSelectorAction. Filtering can be triggered
 * from two controls, and the grid's double-click and __button2 go to separate handlers.
 */
#pragma warning disable 1591

namespace CarpaClient.CarMgr {
    
    public class FeeTypeSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit filter;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button btnAdd;
        
        internal Galbenia.Windows.Controls.HSpacer HSpacerAdd;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            // HSpacerAdd gets no handler; it is only kept in a field alongside btnAdd.
            this.HSpacerAdd = this.GetControl<Galbenia.Windows.Controls.HSpacer>("HSpacerAdd");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            FeeTypeSelectorAction __action = ((FeeTypeSelectorAction)(this.Action));
            // Pressing Enter in filter and clicking __button1 both call doFilter. For one method
            // to serve EventHandler<EnterPressEventArgs> and plain EventHandler, its second
            // parameter must be EventArgs or object.
            this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doFilter);
            __button1.Click += new System.EventHandler(__action.doFilter);
            this.grid.RowDoubleClick += new System.EventHandler(__action.doRowDblClick);
            this.btnAdd.Click += new System.EventHandler(__action.doFeeType);
            __button2.Click += new System.EventHandler(__action.doBtnSelectClick);
        }
    }
}

#pragma warning restore 1591
