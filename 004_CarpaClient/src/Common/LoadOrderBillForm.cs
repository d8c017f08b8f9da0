/*
 * Binds a filter area to LoadOrderBillAction, together with two grids and three buttons; the
 * filter area holds date, drop-down, selector, text and check editors. The filter editors are only
 * fetched into fields, and the query starts from btnQuery through doQuery. The first grid reports
 * cell rendering, completed data binding and ticks in its multi-select column to the action, while
 * gridptype gets no handler here. btnShowBill and btnPtypeConfirm call doShowBill and
 * doPtypeConfirm.
 */
#pragma warning disable 1591

namespace CarpaClient.Common
{
    
    
    /// <summary>
    /// LoadOrderBillForm
    /// </summary>
    public class LoadOrderBillForm : Galbenia.Windows.Controls.Form
    {
        
        #pragma warning disable 0169, 1591
        
        #line 5 "LoadOrder/LoadOrderBillForm.xwt"
        /// <summary>
        /// oldbilltype is a hidden field with no handler; it carries a value for the form without
        /// displaying it.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField oldbilltype;
        #line default
        #line hidden
        
        #line 21 "LoadOrder/LoadOrderBillForm.xwt"
        /// <summary>
        /// startDate, endDate and the editors declared after them get no change handler in this
        /// form; only btnQuery's click starts doQuery.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startDate;
        #line default
        #line hidden
        
        #line 22 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.DateEdit endDate;
        #line default
        #line hidden
        
        #line 23 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.DropDownEdit orderState;
        #line default
        #line hidden
        
        #line 24 "LoadOrder/LoadOrderBillForm.xwt"
        /// <summary>
        /// btnQuery is the only entry into doQuery in this form.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnQuery;
        #line default
        #line hidden
        
        #line 26 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        #line default
        #line hidden
        
        #line 27 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.DateEdit reachDate;
        #line default
        #line hidden
        
        #line 28 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        #line default
        #line hidden
        
        #line 29 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit areatypeid;
        #line default
        #line hidden
        
        #line 30 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        #line default
        #line hidden
        
        #line 31 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        #line default
        #line hidden
        
        #line 32 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        #line default
        #line hidden
        
        #line 33 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit checkeFullName;
        #line default
        #line hidden
        
        #line 34 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.TextEdit billcode;
        #line default
        #line hidden
        
        #line 35 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        #line default
        #line hidden
        
        #line 36 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.TextEdit explain;
        #line default
        #line hidden
        
        #line 37 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.TextEdit comment;
        #line default
        #line hidden
        
        #line 38 "LoadOrder/LoadOrderBillForm.xwt"
        /// <summary>
        /// loadcomplete is a check box with no Change handler bound here.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox loadcomplete;
        #line default
        #line hidden
        
        #line 40 "LoadOrder/LoadOrderBillForm.xwt"
        /// <summary>
        /// grid is the form's main grid: three of its events, plus its multi-select column, are
        /// bound to the action.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        #line default
        #line hidden
        
        #line 58 "LoadOrder/LoadOrderBillForm.xwt"
        /// <summary>
        /// gridptype is fetched but given no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridptype;
        #line default
        #line hidden
        
        #line 76 "LoadOrder/LoadOrderBillForm.xwt"
        /// <summary>
        /// RedTip is a label with no handler; it is exposed only as a field.
        /// </summary>
        internal Galbenia.Windows.Controls.Label RedTip;
        #line default
        #line hidden
        
        #line 78 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.Button btnShowBill;
        #line default
        #line hidden
        
        #line 80 "LoadOrder/LoadOrderBillForm.xwt"
        internal Galbenia.Windows.Controls.Button btnPtypeConfirm;
        
        #pragma warning restore 0169, 1591
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.oldbilltype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("oldbilltype");
            this.startDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.orderState = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("orderState");
            this.btnQuery = this.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.reachDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("reachDate");
            this.ktypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            this.areatypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("areatypeid");
            this.btypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            this.etypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.checkeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("checkeFullName");
            this.billcode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("billcode");
            this.ptypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.explain = this.GetControl<Galbenia.Windows.Controls.TextEdit>("explain");
            this.comment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("comment");
            this.loadcomplete = this.GetControl<Galbenia.Windows.Controls.CheckBox>("loadcomplete");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column's key contains the grid's name and must match the layout
            // exactly. The column is kept only as a local, yet its Change subscription stays in
            // place after this method ends.
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.gridptype = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridptype");
            this.RedTip = this.GetControl<Galbenia.Windows.Controls.Label>("RedTip");
            this.btnShowBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
            this.btnPtypeConfirm = this.GetControl<Galbenia.Windows.Controls.Button>("btnPtypeConfirm");
            // All controls are assigned before this cast. If Action is not a LoadOrderBillAction,
            // the cast throws InvalidCastException and nothing is subscribed.
            global::CarpaClient.Common.LoadOrderBillAction action = ((global::CarpaClient.Common.LoadOrderBillAction)(this.Action));
            // Loaded hands control to doLoaded once the form reports it has loaded.
            this.Loaded += new System.EventHandler(action.doLoaded);
            this.btnQuery.Click += new System.EventHandler(action.doQuery);
            // CellRendering passes DataGridCellRenderingEventArgs for each cell to
            // doCellRendering, so the action can set cell appearance as each cell is rendered.
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            // AfterDataBind calls SelectAll after every bind of grid, so each new set of rows goes
            // to that handler right after it is in place. A query that rebinds the grid triggers
            // it again.
            this.grid.AfterDataBind += new System.EventHandler(action.SelectAll);
            // Ticking or clearing a box in the multi-select column calls doChkChecked with
            // ColumnChangeEventArgs.
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChkChecked);
            // btnShowBill and btnPtypeConfirm each call one handler and are kept as fields, unlike
            // the column above.
            this.btnShowBill.Click += new System.EventHandler(action.doShowBill);
            this.btnPtypeConfirm.Click += new System.EventHandler(action.doPtypeConfirm);
        }
        
        /// <summary>
        /// The constructor does no setup; all lookup and wiring happen in InitializeAction.
        /// </summary>
        public LoadOrderBillForm()
        {
        }
    }
}

#pragma warning restore 1591
