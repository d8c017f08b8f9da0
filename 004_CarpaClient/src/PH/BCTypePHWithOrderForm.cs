/*
 * Binds the order-based allocation form to a BCTypePHWithOrderAction. InitializeAction looks up
 * each control by its key and stores the filter editors, the grid and the quantity option as
 * fields. The buttons and grid columns are held only in locals, and they stay reachable after this
 * method only through the handlers attached to them. Filter edits, grid editing and every button
 * all call methods on the one action object, so the work happens there and this class only
 * connects controls to those methods.
 */
namespace CarpaClient.PH {
    
    
    /// <summary>
    /// 按定货进行配货
    /// </summary>
    public class BCTypePHWithOrderForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Branch, sKtype, Branch2, sendType and the three start/end date pairs all feed the one
        /// shared doChange handler attached below.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch2;
        
        internal Galbenia.Windows.Controls.DropDownEdit sendType;
        
        /// <summary>
        /// sPtype is fetched into a field, but unlike the editors around it gets no Change handler
        /// here, so editing it does not call doChange through this wiring.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.DateEdit startdate2;
        
        internal Galbenia.Windows.Controls.DateEdit enddate2;
        
        internal Galbenia.Windows.Controls.DateEdit startdate3;
        
        internal Galbenia.Windows.Controls.DateEdit enddate3;
        
        /// <summary>
        /// The grid raises three separate events (begin edit, change and selection change), and
        /// each is routed to its own action method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// getQtyType is only stored; no handler is attached to it in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList getQtyType;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.Branch2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch2");
            this.sendType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("sendType");
            this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.startdate2 = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate2");
            this.enddate2 = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate2");
            this.startdate3 = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate3");
            this.enddate3 = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate3");
            // Buttons and number columns go into locals, not fields, so once this method returns
            // the action cannot reach them through this form's fields.
            Galbenia.Windows.Controls.Button btnShowDate = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.XWNumberColumn dress = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn ddqty = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn khqty = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn3");
            this.getQtyType = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("getQtyType");
            Galbenia.Windows.Controls.Button btnSetAll = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btnClear = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button btnTempStore = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button btnCreateOrder = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            Galbenia.Windows.Controls.Button btnClose = this.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            // The cast requires this form's Action to be a BCTypePHWithOrderAction; any other type
            // throws InvalidCastException before a single handler is attached.
            BCTypePHWithOrderAction action = ((BCTypePHWithOrderAction)(this.Action));
            // Ten editors share doChange, so that one method receives every filter edit and can
            // only tell them apart from the arguments passed to it.
            this.Branch.Change += new System.EventHandler(action.doChange);
            this.sKtype.Change += new System.EventHandler(action.doChange);
            this.Branch2.Change += new System.EventHandler(action.doChange);
            this.sendType.Change += new System.EventHandler(action.doChange);
            this.startdate.Change += new System.EventHandler(action.doChange);
            this.enddate.Change += new System.EventHandler(action.doChange);
            this.startdate2.Change += new System.EventHandler(action.doChange);
            this.enddate2.Change += new System.EventHandler(action.doChange);
            this.startdate3.Change += new System.EventHandler(action.doChange);
            this.enddate3.Change += new System.EventHandler(action.doChange);
            btnShowDate.Click += new System.EventHandler(action.ShowData);
            // CellBeginEdit passes DataGridCellBeginEditEventArgs, while the grid's Change and
            // SelectionChanged use a plain EventHandler.
            this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellBeginCellEdit);
            this.grid.Change += new System.EventHandler(action.doGridChanged);
            this.grid.SelectionChanged += new System.EventHandler(action.doSelectionChaged);
            // All three number columns share doDataChanged with ColumnChangeEventArgs, so an edit
            // to a cell in any of those columns goes through the same method.
            dress.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDataChanged);
            ddqty.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDataChanged);
            khqty.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDataChanged);
            // Each of the five buttons maps to a different action method, and none of them shares
            // a handler with a filter editor.
            btnSetAll.Click += new System.EventHandler(action.SetQtyType);
            btnClear.Click += new System.EventHandler(action.ClearGrid);
            btnTempStore.Click += new System.EventHandler(action.SaveTempBill);
            btnCreateOrder.Click += new System.EventHandler(action.CreatOrder);
            btnClose.Click += new System.EventHandler(action.CloseForm);
        }
    }
}
