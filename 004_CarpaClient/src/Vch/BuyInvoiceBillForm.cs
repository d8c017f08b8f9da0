/*
 * Looks up the purchase-invoice bill form's controls by name and connects their events to handlers
 * on the form's action object. Each entry point runs through InitializeAction, which works in two
 * phases. First it fills every internal field from GetControl with a string name, and fetches a
 * hotkey and the grid's columns into locals that live only for the call. Then it casts base.Action
 * to BuyInvoiceBillAction and subscribes that one object's handlers to form, header, grid, column,
 * report and button events. The handlers share that single action instance, so any state they keep
 * is shared across all these events.
 */
#pragma warning disable 1591

namespace CarpaClient.Vch
{
    /// <summary>
    /// Each internal field below stays null until InitializeAction assigns it from GetControl by
    /// the string name that matches the field, so code in the same assembly should read these
    /// fields only after that method has run.
    /// </summary>
    public class BuyInvoiceBillForm : Galbenia.Windows.Controls.Form
    {

		/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.HiddenField BillType, DefaultQty, BillNumberId, CheckIndex, hdnGridReadOnly, hdnMngSerial, GridType, PriceTrack, DoubleUnit, Costing, IfMultiCode, PrintOrder, PrintDraft, UserConfig,hdTax,isCSG;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.TextLabel Checke;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Etype;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit FaPiaoType;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.NumberEdit Tax;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.PopupMenu pmDropDown;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.MenuItem btnPrintRecord, btnAddPrintCount, btnBillCustom, btnSendMessage, DeleteIsQtyZero;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.VPanel FlowPanelParent;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.DateEdit BillDate;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.TextEdit BillCode;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite, Btype, Denominated, Employee, Department;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.TextEdit FaPiaoCode;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit Currency;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Explain, Comment;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.VPanel pnlList, customPanel;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal CarpaClient.Controls.FXGrid Grid;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.ReportAction acReport;

			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.Button showBill,LoadBill,VaildataDraft;


			/// <summary>
        /// 加载字段
        /// </summary>
		internal Galbenia.Windows.Controls.CloseButton btnClose;

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this method by default. Every control
		/// lookup happens before the first event subscription, because the subscriptions
		/// dereference the fields and locals that the lookups fill. Calling it a second time would
		/// add each handler again, since nothing here unsubscribes first.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// The string passed to GetControl is the lookup key, so renaming a field here does not
			// rename the control it binds to; the string has to change with it.
			this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			this.DefaultQty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
			this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
			this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
			this.hdnMngSerial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
			this.GridType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
			this.PriceTrack = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
			this.DoubleUnit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
			this.Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
			this.IfMultiCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
			this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
			this.hdTax = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdTax");
			this.isCSG = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isCSG");
			this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
			this.Etype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Etype");
			this.FaPiaoType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FaPiaoType");
			this.Tax = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
			this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			this.DeleteIsQtyZero = base.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
			this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
			this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
			this.Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
			this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			this.FaPiaoCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("FaPiaoCode");
			this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
			this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
			this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
			// The hotkey is kept only in a local because its sole use in this class is the doCtrlG
			// subscription further down.
			var __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The grid columns are fetched into locals only so that handlers can be attached to
            // them. The odd strings are the exact names used for the lookup, and the numbered
            // suffixes give each local the column that its handler below belongs to.
            var __卍Grid卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            var __卍Grid卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            var __卍Grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            var __卍Grid卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            var __卍Grid卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            var __卍Grid卍xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            var __卍Grid卍xWNumberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            var __卍Grid卍xWNumberColumn6 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            var __卍Grid卍xWNumberColumn7 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            var __卍Grid卍xWNumberColumn8 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            var __卍Grid卍xWNumberColumn9 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            var __卍Grid卍xWNumberColumn10 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            var __卍Grid卍xWNumberColumn11 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            var __卍Grid卍xWNumberColumn12 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            var __卍Grid卍xWNumberColumn13 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            var __卍Grid卍xWNumberColumn14 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            var __卍Grid卍xWNumberColumn15 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            var __卍Grid卍xWNumberColumn16 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            var __卍Grid卍xWNumberColumn17 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn17");
            var __卍Grid卍xWNumberColumn18 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn18");
            var __卍Grid卍xWDynamicColumn1 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.showBill = base.GetControl<Galbenia.Windows.Controls.Button>("showBill");
            this.LoadBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadBill");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
        
			// The explicit cast throws InvalidCastException if base.Action holds any other type.
			// Every handler below is a method on this one instance.
			BuyInvoiceBillAction action = (BuyInvoiceBillAction)base.Action;
			// The Closing handler gets CancelEventArgs, so doFormClose can set Cancel to keep the
			// form open, for example while edits are unsaved.
			base.Change += new System.EventHandler(action.doFormChange);
			base.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
			// Changing the invoice type goes to doSetTax, which sits next to the Tax field whose
			// own edits go to doChangeBillTax.
			this.FaPiaoType.Change += new System.EventHandler(action.doSetTax);
			// doChangeBillTax is reached both from Change and from EnterPress, so it runs when the
			// value changes and again when Enter is pressed. The lambda only forwards the sender
			// and arguments to it.
			this.Tax.Change += new System.EventHandler(action.doChangeBillTax);
			this.Tax.EnterPress += (sender, e) => action.doChangeBillTax(sender, e);
			// The five popup-menu items each get their own click handler. None of them shares a
			// handler with another control.
			this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
			this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
			this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
			this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
			this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
			// doDataChange is shared by four sources: BillDate, BillCode, FaPiaoCode and the
			// grid's Change event. Any logic added to it runs for edits in all of them.
			this.BillDate.Change += new System.EventHandler(action.doDataChange);
			this.BillCode.Change += new System.EventHandler(action.doDataChange);
			// The Subsite, Btype and Employee selectors each have their own change handler.
			// Employee is routed to doEtypeChange, and the separate Etype field gets no handler in
			// this method.
			this.Subsite.Change += new System.EventHandler(action.doStypeChange);
			this.Btype.Change += new System.EventHandler(action.doBtypeChange);
			this.Employee.Change += new System.EventHandler(action.doEtypeChange);
			this.FaPiaoCode.Change += new System.EventHandler(action.doDataChange);
			// Currency and ExchangeRate have separate handlers, CurrencyChange and RateChange, so
			// changing the currency and editing the rate directly go through different code.
			this.Currency.Change += new System.EventHandler(action.CurrencyChange);
			this.ExchangeRate.Change += new System.EventHandler(action.RateChange);
			// Explain and Comment follow the same pattern: each has its own change handler plus an
			// Enter-key handler forwarded through a lambda.
			this.Explain.Change += new System.EventHandler(action.doExpDataChange);
			this.Explain.EnterPress += (sender, e) => action.doExpEnterPress(sender, e);
			this.Comment.Change += new System.EventHandler(action.doComDataChange);
			this.Comment.EnterPress += (sender, e) => action.doComEnterPress(sender, e);
            __hotkey1.Execute += new System.EventHandler(action.doCtrlG);
			// doSelectionBeforeChangedNew is attached to the event raised before the grid
			// selection moves, so it runs while the old row is still current. A double-click on a
			// row goes to doDisplayRowSerial.
			this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChangedNew);
            this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
			this.Grid.Change += new System.EventHandler(action.doDataChange);
			// NewRecord and CellBeginEdit pass typed event args, so their handlers can act on the
			// new row or on the cell about to be edited.
			this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
			this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			// The grid's row-removal handlers are ordered: RowDeleteing runs first with
			// CancelEventArgs and can set Cancel to keep the selected row, and doRowDeleted runs
			// only after a deletion has gone ahead.
			this.Grid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.RowDeleteing);
            this.Grid.RowDeleted += new System.EventHandler(action.doRowDeleted);
			// The first selector column's change handler and the text column's double-click
			// handler come first. Each numbered number column after them gets its own change
			// handler, so an edit in one column is recalculated by the handler tied to that column
			// alone.
			__卍Grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChangeNew);
			__卍Grid卍textColumn1.DoubleClick += new System.EventHandler(action.selectUnit);
			__卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            // doNoCostDisplayText is attached as GetDisplayText to twelve number columns: 2, 3, 5,
            // 9, 10, 12, 13, 14 and 15 to 18. Because the handler is shared, a change to it alters
            // the displayed text of all twelve at once.
            __卍Grid卍xWNumberColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
						__卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            __卍Grid卍xWNumberColumn3.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
						__卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
			// Columns 4, 6, 7 and 8 take only a Change handler (doQtyChange, doUnitRateChange,
			// doNQtyChange and doDiscountChange) and no display-text handler. Their values are
			// therefore shown as the column itself formats them.
			__卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            __卍Grid卍xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
						__卍Grid卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
			__卍Grid卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
			__卍Grid卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
			__卍Grid卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
            __卍Grid卍xWNumberColumn9.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
						__卍Grid卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            __卍Grid卍xWNumberColumn10.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
						__卍Grid卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
			// Column 11 goes to doTaxChange with no display-text handler. Columns 12 to 14 that
			// follow are paired with both a Change handler and doNoCostDisplayText.
			__卍Grid卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
            __卍Grid卍xWNumberColumn12.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
						__卍Grid卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            __卍Grid卍xWNumberColumn13.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
						__卍Grid卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            __卍Grid卍xWNumberColumn14.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
						__卍Grid卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
            // Columns 15 to 18 get only the display-text handler and no Change handler, so edits
            // to them trigger no column-specific handler here.
            __卍Grid卍xWNumberColumn15.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn16.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn17.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn18.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			// The dynamic column's BeforeNotifyConfig is handled by
			// SaleBillAction_BeforeNotifyConfig on the same action instance, through the
			// NotifyConfigEventHandler delegate type.
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
			// When the report action asks for master data, doGetReportMasterData receives
			// ReportGetMasterDataEventArgs and supplies it.
			this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // The showBill, LoadBill and VaildataDraft buttons each have a single click handler.
            this.showBill.Click += new System.EventHandler(action.doShowBill);
            // LoadBill is written without this, but it still refers to the same field that was
            // assigned during the lookup phase.
            LoadBill.Click += new System.EventHandler(action.doLoadBill);
            this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
		}
    }
}
#pragma warning restore 1591
