/*
 * Binds this form's panel, date and type labels, grid and five buttons, then routes the grid's
 * multi-select column change and the button clicks to BuyRequestProduceBillAction. The
 * multi-select column and __button1 are locals because only their subscriptions use them. The four
 * named buttons are kept in fields as well as wired.
 */
#pragma warning disable 1591

namespace CarpaClient.Buy {
    
    public class BuyRequestProduceBillForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HPanel HPanel;
        
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        /// <summary>
        /// grid is the project's own CarpaClient.Controls.RFGrid rather than XWGrid, and GetControl
        /// fetches it with that exact type.
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        
        internal Galbenia.Windows.Controls.Button btnauto;
        
        internal Galbenia.Windows.Controls.Button btnmanul;
        
        internal Galbenia.Windows.Controls.Button btnproduce;
        
        internal Galbenia.Windows.Controls.Button btnclear;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnauto = this.GetControl<Galbenia.Windows.Controls.Button>("btnauto");
            this.btnmanul = this.GetControl<Galbenia.Windows.Controls.Button>("btnmanul");
            this.btnproduce = this.GetControl<Galbenia.Windows.Controls.Button>("btnproduce");
            this.btnclear = this.GetControl<Galbenia.Windows.Controls.Button>("btnclear");
            BuyRequestProduceBillAction __action = ((BuyRequestProduceBillAction)(this.Action));
            // The column's Change event sends ColumnChangeEventArgs, so doCheckSelect has to
            // accept that type rather than plain EventArgs.
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doCheckSelect);
            // __button1 goes to doGridPagerRefresh, the same method name ABSENCECXForm wires, but
            // here it lives on a different action type.
            __button1.Click += new System.EventHandler(__action.doGridPagerRefresh);
            // Each named button has exactly one Click handler, and none is shared with another
            // control.
            this.btnauto.Click += new System.EventHandler(__action.DoAutoCompare);
            this.btnmanul.Click += new System.EventHandler(__action.DoManualCompare);
            this.btnproduce.Click += new System.EventHandler(__action.DoProduce);
            this.btnclear.Click += new System.EventHandler(__action.DoClear);
        }
    }
}

#pragma warning restore 1591
