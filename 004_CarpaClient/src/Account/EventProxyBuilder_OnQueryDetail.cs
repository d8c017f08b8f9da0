#pragma warning disable 1591

namespace CarpaClient.Common {
    
    
    /// <summary>
    /// InvoiceSelectBillForm
    /// </summary>
    public class InvoiceSelectBillForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Ntype
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField Ntype;
        
        /// <summary>
        /// DealBtypeID
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField DealBtypeID;
        
        /// <summary>
        /// BtypeID
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BtypeID;
        
        /// <summary>
        /// hCostPrice
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField hCostPrice;
        
        /// <summary>
        /// Btype1
        /// </summary>
        internal Galbenia.Windows.Controls.Label Btype1;
        
        /// <summary>
        /// Stype
        /// </summary>
        internal Galbenia.Windows.Controls.Label Stype;
        
        /// <summary>
        /// State
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit State;
        
        /// <summary>
        /// BuyHPanel
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel BuyHPanel;
        
        /// <summary>
        /// BuyBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox BuyBill;
        
        /// <summary>
        /// BuyGoodsExchangeBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox BuyGoodsExchangeBill;
        
        /// <summary>
        /// BuyBackBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox BuyBackBill;
        
        /// <summary>
        /// StGatherBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox StGatherBill;
        
        /// <summary>
        /// SaleHPanel
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel SaleHPanel;
        
        /// <summary>
        /// SaleBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox SaleBill;
        
        /// <summary>
        /// RetailBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox RetailBill;
        
        /// <summary>
        /// SaleGoodsExchangeBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox SaleGoodsExchangeBill;
        
        /// <summary>
        /// SaleBackBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox SaleBackBill;
        
        /// <summary>
        /// WtGatherBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox WtGatherBill;
        
        /// <summary>
        /// RetailBackBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox RetailBackBill;
        
        /// <summary>
        /// CombinationSaleBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox CombinationSaleBill;
        
        /// <summary>
        /// CombinationSaleBackBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox CombinationSaleBackBill;
        
        /// <summary>
        /// BuyAppraisalHPanel
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel BuyAppraisalHPanel;
        
        /// <summary>
        /// AppraisalInStockBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox AppraisalInStockBill;
        
        /// <summary>
        /// AppraisalBackBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox AppraisalBackBill;
        
        /// <summary>
        /// SendHPanel
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel SendHPanel;
        
        /// <summary>
        /// SendBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox SendBill;
        
        /// <summary>
        /// SendBackBill
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox SendBackBill;
        
        /// <summary>
        /// StartDate
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit StartDate;
        
        /// <summary>
        /// EndDate
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit EndDate;
        
        /// <summary>
        /// btnQuery
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnQuery;
        
        /// <summary>
        /// Employee
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        /// <summary>
        /// Stock
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        
        /// <summary>
        /// Explain
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        /// <summary>
        /// Ptype
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Ptype;
        
        /// <summary>
        /// BillCode
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        
        /// <summary>
        /// Comment
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// grid
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// gridptype
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridptype;
        
        /// <summary>
        /// showBill
        /// </summary>
        internal Galbenia.Windows.Controls.Button showBill;
        
        /// <summary>
        /// btnConfirm
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnConfirm;
        
        /// <summary>
        /// Resolves every control of this form and stores it in the matching internal field, then
        /// hooks the query button, both grids, the grid's check column and the two other buttons to
        /// InvoiceSelectBillAction. DebuggerNonUserCode makes the debugger step over this method,
        /// so breakpoints go in the action handlers instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // The string key names the control in the form layout, and the generic argument gives
            // the control type to return. Renaming a control in the layout means changing its key
            // here as well. The four hidden fields fetched first get no handlers here and are only
            // stored.
            this.Ntype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Ntype");
            this.DealBtypeID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DealBtypeID");
            this.BtypeID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BtypeID");
            this.hCostPrice = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hCostPrice");
            // Btype1 and Stype are plain labels, and State is a drop-down; none of the three gets
            // an event handler in this method.
            this.Btype1 = base.GetControl<Galbenia.Windows.Controls.Label>("Btype1");
            this.Stype = base.GetControl<Galbenia.Windows.Controls.Label>("Stype");
            this.State = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("State");
            // The panels and check boxes fetched in this run, through SendBackBill, are only
            // stored in fields. No handler is attached to any of them here, so ticking a box does
            // not by itself start a query.
            this.BuyHPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("BuyHPanel");
            this.BuyBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BuyBill");
            this.BuyGoodsExchangeBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BuyGoodsExchangeBill");
            this.BuyBackBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BuyBackBill");
            this.StGatherBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("StGatherBill");
            this.SaleHPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("SaleHPanel");
            this.SaleBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SaleBill");
            this.RetailBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("RetailBill");
            this.SaleGoodsExchangeBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SaleGoodsExchangeBill");
            this.SaleBackBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SaleBackBill");
            this.WtGatherBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("WtGatherBill");
            this.RetailBackBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("RetailBackBill");
            this.CombinationSaleBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CombinationSaleBill");
            this.CombinationSaleBackBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CombinationSaleBackBill");
            this.BuyAppraisalHPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("BuyAppraisalHPanel");
            this.AppraisalInStockBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("AppraisalInStockBill");
            this.AppraisalBackBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("AppraisalBackBill");
            this.SendHPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("SendHPanel");
            this.SendBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SendBill");
            this.SendBackBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SendBackBill");
            // The date range, the selector edits and the BillCode text box are likewise only
            // stored; their values are not read in this method.
            this.StartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
            this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
            this.btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Stock = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Ptype");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            // grid is fetched before its check column, and gridptype after it. The column lookup
            // below does not depend on the field, only on its own key.
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The grid's multi-select column is fetched under a key that also names its parent
            // grid. It stays a local rather than a field because it is needed only to attach
            // doChkChecked below.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.gridptype = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridptype");
            this.showBill = base.GetControl<Galbenia.Windows.Controls.Button>("showBill");
            this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
            // The cast throws InvalidCastException if the form's Action is of a different class.
            // That cast fixes which action type this form can be paired with.
            InvoiceSelectBillAction action = ((InvoiceSelectBillAction)(this.Action));
            // doQuery is the only handler bound to btnQuery here, so queries start from this
            // click.
            btnQuery.Click += new global::System.EventHandler(action.doQuery);
            // selectAll is tied to grid's AfterDataBind rather than to the query button, so it
            // runs each time grid raises that event, whatever caused the bind.
            grid.AfterDataBind += new global::System.EventHandler(action.selectAll);
            // doChkChecked receives ColumnChangeEventArgs from the check column's Change event,
            // which is separate from the grid-level events above.
            multiSelectColumn1.Change += new global::System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChkChecked);
            // gridptype has its own after-bind handler, selectAllPtype, distinct from grid's
            // selectAll.
            gridptype.AfterDataBind += new global::System.EventHandler(action.selectAllPtype);
            // showBill and btnConfirm each map to a single handler, doShowBill and doConfirm.
            showBill.Click += new global::System.EventHandler(action.doShowBill);
            btnConfirm.Click += new global::System.EventHandler(action.doConfirm);
        }
    }
}


namespace CarpaClient.Common {
    
    
    /// <summary>
    /// ShowDoubleGridStockInTimeForm
    /// </summary>
    public class ShowDoubleGridStockInTimeForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// gridin
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridin;
        
        /// <summary>
        /// gridout
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridout;
        
        /// <summary>
        /// Wires the gridin and gridout grids, one number column inside gridout and an OK button to
        /// ShowDoubleGridStockInTimeAction. The grids share two of their handlers and differ only
        /// in the summary one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.gridin = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridin");
            this.gridout = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridout");
            // Only gridout's number column is fetched. Quantity changes through doQtyChange are
            // therefore wired for gridout alone, and gridin gets no column Change handler here.
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍gridout卍xWNumberColumn1");
            // The OK button is kept as a local because its Click subscription is its only use in
            // this class.
            Galbenia.Windows.Controls.OkButton okButton1 = base.GetControl<Galbenia.Windows.Controls.OkButton>("__okButton1");
            ShowDoubleGridStockInTimeAction action = ((ShowDoubleGridStockInTimeAction)(this.Action));
            // doCellRendering and doGridCellBeginEdit are attached to both grids. Any behaviour in
            // them that differs by grid has to come from the sender they receive.
            gridin.CellRendering += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            gridin.CellBeginEdit += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            // Summary loading is the one event with a separate handler per grid:
            // doGridInSummaryLoaded for gridin, and doGridOutSummaryLoaded for gridout.
            gridin.SummaryLoaded += new global::System.EventHandler(action.doGridInSummaryLoaded);
            gridout.CellRendering += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            gridout.CellBeginEdit += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            gridout.SummaryLoaded += new global::System.EventHandler(action.doGridOutSummaryLoaded);
            xWNumberColumn1.Change += new global::System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            // The handler name DoOk starts with a capital D, unlike the other handler names in
            // this document.
            okButton1.Click += new global::System.EventHandler(action.DoOk);
        }
    }
}


namespace CarpaClient.Buy {
    
    
    /// <summary>
    /// BuyQueryDetailBaseForm
    /// </summary>
    public class BuyQueryDetailBaseForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// grid
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        
        /// <summary>
        /// btnPrint
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// printPannel
        /// </summary>
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        /// <summary>
        /// Binds the RFGrid, a print button, a spacer and one unnamed button, then routes grid
        /// rendering, hover, bind and double-click events plus the button's click to
        /// BuyQueryDetailBaseAction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // grid is typed as CarpaClient.Controls.RFGrid rather than XWGrid. The generic
            // argument must match that class, and NonNextLayerDoubleClick below is one of the
            // events subscribed through it.
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // button1 is a local fetched under a key with a double-underscore prefix. It is used
            // only to attach doShowBill.
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            BuyQueryDetailBaseAction action = ((BuyQueryDetailBaseAction)(this.Action));
            // doRowRendering receives DataGridRowRenderingEventArgs for the rows of this grid.
            // doRowMouseEnter below gets its own typed args.
            grid.RowRendering += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            // doShowBill is bound both to the grid's NonNextLayerDoubleClick and to button1's
            // Click. It therefore runs with either the grid or the button as sender.
            grid.NonNextLayerDoubleClick += new global::System.EventHandler(action.doShowBill);
            grid.RowMouseEnter += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // doAfterDataBind runs after grid raises AfterDataBind, separately from the per-row
            // rendering handler.
            grid.AfterDataBind += new global::System.EventHandler(action.doAfterDataBind);
            button1.Click += new global::System.EventHandler(action.doShowBill);
        }
    }
}


namespace CarpaClient.Base {
    
    
    /// <summary>
    /// InputSettingForm
    /// </summary>
    public class InputSettingForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// lableTitle
        /// </summary>
        internal Galbenia.Windows.Controls.Label lableTitle;
        
        /// <summary>
        /// priceSettings
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit priceSettings;
        
        /// <summary>
        /// prickle
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit prickle;
        
        /// <summary>
        /// storage
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit storage;
        
        /// <summary>
        /// labTips
        /// </summary>
        internal Galbenia.Windows.Controls.Label labTips;
        
        /// <summary>
        /// Binds a title label, two drop-downs, a selector edit, a tip label and a save button.
        /// Only two handlers reach InputSettingAction: one for the selector's button and one for
        /// saving.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lableTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lableTitle");
            // priceSettings and prickle are drop-downs stored for later use. Neither gets a change
            // handler in this method.
            this.priceSettings = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("priceSettings");
            this.prickle = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("prickle");
            this.storage = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("storage");
            // button1 is fetched between storage and labTips and kept as a local. Its Click, bound
            // to doSave, is its only use here.
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.labTips = base.GetControl<Galbenia.Windows.Controls.Label>("labTips");
            InputSettingAction action = ((InputSettingAction)(this.Action));
            // storage raises ButtonClick, which goes to doOpenCardnoSeletor; that is the only
            // selector event wired in this form.
            storage.ButtonClick += new global::System.EventHandler(action.doOpenCardnoSeletor);
            button1.Click += new global::System.EventHandler(action.doSave);
        }
    }
}


namespace CarpaClient.LendBorrow {
    
    
    /// <summary>
    /// LendBorrowSearchForm
    /// </summary>
    public class LendBorrowSearchForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// headnameStype
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel headnameStype;
        
        /// <summary>
        /// headnamePtype
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel headnamePtype;
        
        /// <summary>
        /// stype
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        /// <summary>
        /// Grid
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid Grid;
        
        /// <summary>
        /// btnPrint
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// printPannel
        /// </summary>
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        /// <summary>
        /// btnStype
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnStype;
        
        /// <summary>
        /// filter
        /// </summary>
        internal Galbenia.Windows.Controls.Button filter;
        
        /// <summary>
        /// querymode
        /// </summary>
        internal Galbenia.Windows.Controls.Button querymode;
        
        /// <summary>
        /// lendborrowtype
        /// </summary>
        internal Galbenia.Windows.Controls.Button lendborrowtype;
        
        /// <summary>
        /// doDisplayDetail
        /// </summary>
        internal Galbenia.Windows.Controls.Button doDisplayDetail;
        
        /// <summary>
        /// goback
        /// </summary>
        internal Galbenia.Windows.Controls.Button goback;
        
        /// <summary>
        /// Binds three text labels, a grid, a print button, a spacer and six buttons. It routes the
        /// form's Loading event, a grid double-click and five button clicks to
        /// LendBorrowSearchAction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // headnameStype, headnamePtype and stype are TextLabel controls, and none of them gets
            // an event handler here.
            this.headnameStype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("headnameStype");
            this.headnamePtype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("headnamePtype");
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            // This grid field is named Grid with a capital G. The key string must keep that
            // spelling.
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnStype = base.GetControl<Galbenia.Windows.Controls.Button>("btnStype");
            this.filter = base.GetControl<Galbenia.Windows.Controls.Button>("filter");
            this.querymode = base.GetControl<Galbenia.Windows.Controls.Button>("querymode");
            this.lendborrowtype = base.GetControl<Galbenia.Windows.Controls.Button>("lendborrowtype");
            this.doDisplayDetail = base.GetControl<Galbenia.Windows.Controls.Button>("doDisplayDetail");
            this.goback = base.GetControl<Galbenia.Windows.Controls.Button>("goback");
            LendBorrowSearchAction action = ((LendBorrowSearchAction)(this.Action));
            // Loading is the form's own event, not a control's, so doFormLoading is attached
            // through this rather than through a fetched field.
            this.Loading += new global::System.EventHandler(action.doFormLoading);
            // doGotoDetail is bound both to Grid's RowDoubleClick and to the lendborrowtype
            // button's Click. The handler has to cope with either sender.
            Grid.RowDoubleClick += new global::System.EventHandler(action.doGotoDetail);
            // The btnStype button starts doQuery. Its name does not match the handler's.
            btnStype.Click += new global::System.EventHandler(action.doQuery);
            // The filter and querymode buttons map to doFilter and doChangeMode, one handler each.
            this.filter.Click += new global::System.EventHandler(action.doFilter);
            this.querymode.Click += new global::System.EventHandler(action.doChangeMode);
            this.lendborrowtype.Click += new global::System.EventHandler(action.doGotoDetail);
            // The field doDisplayDetail is a Button, not a method. Its click goes to
            // doQueryDetail.
            this.doDisplayDetail.Click += new global::System.EventHandler(action.doQueryDetail);
            // goback's Click is the last subscription and maps to doGoBack.
            goback.Click += new global::System.EventHandler(action.doGoBack);
        }
    }
}

#pragma warning restore 1591
