namespace CarpaClient.Vch {



    public class SaleOrderBillLockStockForm : global::Galbenia.Windows.Controls.Form {
        internal global::Galbenia.Windows.Controls.DropDownEdit LockState;
        internal global::Galbenia.Windows.Controls.XWGrid ordergrid;
        internal global::Galbenia.Windows.Controls.XWGrid lockgrid;
        internal global::Galbenia.Windows.Controls.Button Lock;
        internal global::Galbenia.Windows.Controls.Button Clear;
        internal global::Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary> 
        /// This method is required to works action. Do not Change it the contents with the code editor.
        /// </summary> 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.LockState = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("LockState");
            this.ordergrid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("ordergrid");
            global::Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍ordergrid卍multiSelectColumn1");
            this.lockgrid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("lockgrid");
            global::Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn2 = this.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍lockgrid卍multiSelectColumn1");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1 = this.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍lockgrid卍xWNumberColumn1");
            this.Lock = this.GetControl<global::Galbenia.Windows.Controls.Button>("Lock");
            this.Clear = this.GetControl<global::Galbenia.Windows.Controls.Button>("Clear");
            this.btnClose = this.GetControl<global::Galbenia.Windows.Controls.CloseButton>("btnClose");
            global::CarpaClient.Vch.SaleOrderBillLockStockAction action = (global::CarpaClient.Vch.SaleOrderBillLockStockAction)this.Action;
            this.Loaded += new global::System.EventHandler(action.DoLoadData);
            this.LockState.Change += new global::System.EventHandler(action.DoLoadOrder);
            this.ordergrid.SelectionChanged += new global::System.EventHandler(action.DoLoadLockData);
            multiSelectColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoOrderChoose);
            this.lockgrid.CellBeginEdit += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellEdit);
            this.lockgrid.AfterDataBind += new global::System.EventHandler(action.SetShowCostPrice);
            multiSelectColumn2.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoLockChoose);
            xWNumberColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoLockNumberChange);
            this.Lock.Click += new global::System.EventHandler(action.DoLock);
            this.Clear.Click += new global::System.EventHandler(action.DoClear);
        }
    }
}
