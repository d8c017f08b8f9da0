/*
 * Binds the controls of a request-bill query form to fields and sends their events to a
 * BuyRequestBillQueryAction. The grid's row, binding and rendering events, and the Change event of
 * its multi-select column, each go to one action handler. Six named buttons and one button held
 * only as a local variable each map to one handler. The handler that shows a bill is reached both
 * from the grid and from a button.
 */
#pragma warning disable 1591

namespace CarpaClient.Buy {
    
    /// <summary>
    /// 请购申请单查询
    /// </summary>
    public class BuyRequestBillQueryForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// startdate。
        /// </summary>
        internal Galbenia.Windows.Controls.Label startdate;
        
        /// <summary>
        /// enddate。
        /// </summary>
        internal Galbenia.Windows.Controls.Label enddate;
        
        /// <summary>
        /// stype。
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        /// <summary>
        /// grid。
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        
        /// <summary>
        /// btnshowbill。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnshowbill;
        
        /// <summary>
        /// btndel。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btndel;
        
        /// <summary>
        /// btndeit。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btndeit;
        
        /// <summary>
        /// btnStop。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnStop;
        
        /// <summary>
        /// btnFreeStop。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnFreeStop;
        
        /// <summary>
        /// btnStopDetails。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnStopDetails;
        
        /// <summary>
        /// Overrides the base hook, and debuggers step over it by default. Each string passed to
        /// GetControl is the control's lookup key. All lookups run before any subscription because
        /// each += dereferences a control fetched above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            // The multi-select column is fetched by its own name string, not through the grid
            // field. It is kept as a local because only its Change event is needed here.
            Galbenia.Windows.Controls.MultiSelectColumn eFxMultiSelectFxColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            // This button is not exposed as a field. Its only wiring in this method is to
            // doGridPagerRefresh.
            Galbenia.Windows.Controls.Button ePublicButton1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            btnshowbill = base.GetControl<Galbenia.Windows.Controls.Button>("btnshowbill");
            btndel = base.GetControl<Galbenia.Windows.Controls.Button>("btndel");
            btndeit = base.GetControl<Galbenia.Windows.Controls.Button>("btndeit");
            btnStop = base.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            btnFreeStop = base.GetControl<Galbenia.Windows.Controls.Button>("btnFreeStop");
            btnStopDetails = base.GetControl<Galbenia.Windows.Controls.Button>("btnStopDetails");
            // The cast requires the form's Action to be a BuyRequestBillQueryAction, and any other
            // type throws InvalidCastException before any handler is attached.
            CarpaClient.Buy.BuyRequestBillQueryAction eAction = ((CarpaClient.Buy.BuyRequestBillQueryAction)(this.Action));
            // doShowBill is subscribed twice, here to a row double-click and below to the Click of
            // btnshowbill. Both triggers deliver plain EventArgs, so the handler can tell them
            // apart only by its sender.
            this.grid.RowDoubleClick += new System.EventHandler(eAction.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(eAction.doRowMouseEnter);
            this.grid.AfterDataBind += new System.EventHandler(eAction.doAfterDataBind);
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(eAction.doCellRendering);
            // The column's Change event carries ColumnChangeEventArgs, unlike the plain
            // EventHandler events of the buttons.
            eFxMultiSelectFxColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(eAction.doCheckSelect);
            // The pager refresh is the only event of this local button that is wired here.
            ePublicButton1.Click += new System.EventHandler(eAction.doGridPagerRefresh);
            this.btnshowbill.Click += new System.EventHandler(eAction.doShowBill);
            // Delete, edit and the three stop-related buttons each have a handler of their own,
            // and no handler here is shared among them.
            this.btndel.Click += new System.EventHandler(eAction.doDelBill);
            this.btndeit.Click += new System.EventHandler(eAction.doModifyBill);
            this.btnStop.Click += new System.EventHandler(eAction.doStop);
            this.btnFreeStop.Click += new System.EventHandler(eAction.doFreeStop);
            this.btnStopDetails.Click += new System.EventHandler(eAction.doStopDetails);
        }
    }
}
#pragma warning restore 1591
