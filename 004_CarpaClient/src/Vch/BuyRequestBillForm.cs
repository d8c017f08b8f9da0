/*
 * Connects the buy-request bill form to BuyRequestBillAction. InitializeAction looks up every
 * named control, grid column and report hook, and stores the header and toolbar controls in
 * fields. It then subscribes the events it uses to handlers on the action. The form holds no logic
 * of its own: edits to header fields, grid cells, menu items and buttons all flow as events into
 * the action. All lookups run before any subscription, since each subscription dereferences a
 * control obtained by one of them.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
    public class BuyRequestBillForm : Form
    {
        #region 设计器初始化成员
        /// <summary>
        /// Fourteen hidden fields are looked up below, but none of them gets an event handler in
        /// this method.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField GridType;
        internal HiddenField PriceTrack;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        /// <summary>
        /// Checke and Checker are only looked up; no events are bound to either label.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        /// <summary>
        /// These are the bill-level tax and discount editors. Each has its own Change handler
        /// (doChangeBillTax, doChangeBillDiscount), separate from the per-row column handlers on
        /// the grid.
        /// </summary>
        internal NumberEdit Tax;
        internal NumberEdit Discount;
        /// <summary>
        /// BillAssistant and pmDropDown get no handlers here; only the menu items declared after
        /// them raise events to the action.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        /// <summary>
        /// There are eleven menu items, and each is wired to its own distinct Click handler on the
        /// action.
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem StockPriceInfo;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem StockDistribute;
        internal Galbenia.Windows.Controls.MenuItem ImportBill;
        internal Galbenia.Windows.Controls.MenuItem btnExplain;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        /// <summary>
        /// These layout panels are looked up but given no handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        /// <summary>
        /// Employee and Subsite have dedicated change handlers. Department instead shares
        /// doDataChange with BillDate, BillCode and the grid.
        /// </summary>
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Department;
        /// <summary>
        /// Currency raises CurrencyChange; ExchangeRate has no handler of its own here.
        /// </summary>
        internal DropDownEdit Currency;
        internal TextEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal DateEdit RequestDate;
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// The detail grid's columns are not kept in fields. They are fetched as locals inside
        /// InitializeAction only so that column handlers can be attached.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button stopdetails;
        internal Button freestopdetails;
        internal Button auditBill;
        internal Button auditBillProcess;
        /// <summary>
        /// btnPrint gets no handler here; acReport supplies report data through its InitDetailList
        /// and GetMasterData events.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button Import;
        /// <summary>
        /// btnClose has no handler here; the form's Closing event is what reaches the action's
        /// doFormClose.
        /// </summary>
        internal CloseButton btnClose;
        protected override void InitializeAction()
        {
            // 查找子控件   
			BillType = GetControl<HiddenField>("BillType");
			DefaultQty = GetControl<HiddenField>("DefaultQty");
			BillNumberId = GetControl<HiddenField>("BillNumberId");
			CheckIndex = GetControl<HiddenField>("CheckIndex");
			hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
			hdnMngSerial = GetControl<HiddenField>("hdnMngSerial");
			GridType = GetControl<HiddenField>("GridType");
			PriceTrack = GetControl<HiddenField>("PriceTrack");
			DoubleUnit = GetControl<HiddenField>("DoubleUnit");
			Costing = GetControl<HiddenField>("Costing");
			IfMultiCode = GetControl<HiddenField>("IfMultiCode");
			PrintOrder = GetControl<HiddenField>("PrintOrder");
			PrintDraft = GetControl<HiddenField>("PrintDraft");
			// This is the only assignment written with "this."; it makes no difference, since no
			// local or parameter named UserConfig exists in this method.
			this.UserConfig = GetControl<HiddenField>("UserConfig");
			Checke = GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
			Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
			Tax = GetControl<NumberEdit>("Tax");
			Discount = GetControl<NumberEdit>("Discount");
			BillAssistant = GetControl<XWMenuButton>("BillAssistant");
			pmDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			StockPriceInfo = GetControl<Galbenia.Windows.Controls.MenuItem>("StockPriceInfo");
			ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			StockDistribute = GetControl<Galbenia.Windows.Controls.MenuItem>("StockDistribute");
			ImportBill = GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
			btnExplain = GetControl<Galbenia.Windows.Controls.MenuItem>("btnExplain");
			btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			DeleteIsQtyZero = GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
			FlowPanelParent = GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
			FlowPanel = GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			BillDate = GetControl<DateEdit>("BillDate");
			BillCode = GetControl<TextEdit>("BillCode");
			Employee = GetControl<XWSelectorEdit>("Employee");
			Subsite = GetControl<XWSelectorEdit>("Subsite");
			Department = GetControl<XWSelectorEdit>("Department");
			Currency = GetControl<DropDownEdit>("Currency");
			ExchangeRate = GetControl<TextEdit>("ExchangeRate");
			Explain = GetControl<XWSelectorEdit>("Explain");
			Comment = GetControl<XWSelectorEdit>("Comment");
			RequestDate = GetControl<DateEdit>("RequestDate");
			pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
			customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
			Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// Column lookups use composite names that start with "__" and embed the grid name
			// "Grid" between separator characters. These strings must match the names the columns
			// carry, or the lookup will not find them.
			DateColumn dateColumn1 = GetControl<DateColumn>("__卍Grid卍dateColumn1");
			TextColumn textColumn1 = GetControl<TextColumn>("__卍Grid卍textColumn1");
			// Each local numberColumnN is read from xWNumberColumnN with the same N. Every handler
			// below is bound through that local, so a column keeps its handler by name, not by its
			// position in the grid.
			XWNumberColumn numberColumn1 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			XWNumberColumn numberColumn2 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			XWNumberColumn numberColumn3 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			XWNumberColumn numberColumn4 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
			XWNumberColumn numberColumn5 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
			XWNumberColumn numberColumn6 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
			XWNumberColumn numberColumn7 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn7");
			XWNumberColumn numberColumn8 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn8");
			XWNumberColumn numberColumn9 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn9");
			XWNumberColumn numberColumn10 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn10");
			XWNumberColumn numberColumn11 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn11");
			XWNumberColumn numberColumn12 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn12");
			XWNumberColumn numberColumn13 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn13");
			XWNumberColumn numberColumn14 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn14");
			XWNumberColumn numberColumn15 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn15");
			XWNumberColumn numberColumn16 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn16");
			XWNumberColumn numberColumn17 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn17");
			XWNumberColumn numberColumn18 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn18");
			// This is the dynamic column; its BeforeNotifyConfig uses the NotifyConfigEventHandler
			// delegate type rather than EventHandler<T>, so the handler's signature must match
			// that delegate.
			XWDynamicColumn dynamicColumn1 = GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			// This is the row delete column. Its Click gives a second deletion path alongside the
			// grid's SelectedRowDeleting event.
			RowDeleteColumn rowDeleteColumn1 = GetControl<RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
			// UserCodeOrFullName is looked up but bound to nothing here; QueryFilter and
			// QueryPtype both start the same query handler.
			UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
			QueryFilter = GetControl<TextEdit>("QueryFilter");
			QueryPtype = GetControl<Button>("QueryPtype");
			stopdetails = GetControl<Button>("stopdetails");
			freestopdetails = GetControl<Button>("freestopdetails");
			auditBill = GetControl<Button>("auditBill");
			auditBillProcess = GetControl<Button>("auditBillProcess");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			acReport = GetControl<ReportAction>("acReport");
			LoadDraft = GetControl<Button>("LoadDraft");
			VaildataDraft = GetControl<Button>("VaildataDraft");
			Import = GetControl<Button>("Import");
			btnClose = GetControl<CloseButton>("btnClose");
			// 绑定事件处理器   
			BuyRequestBillAction action = (BuyRequestBillAction) this.Action;
			// The form-level Change, subscribed via base, goes to doFormChange, which is distinct
			// from the doDataChange used by individual controls.
			base.Change += new EventHandler(action.doFormChange);
			// Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
			this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
			Tax.Change += new EventHandler(action.doChangeBillTax);
			Discount.Change += new EventHandler(action.doChangeBillDiscount);
			StockPriceInfo.Click += new EventHandler(action.doPmPriceInfo);
			ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
			StockDistribute.Click += new EventHandler(action.doStockDistribute);
			ImportBill.Click += new EventHandler(action.doImportBill);
			btnExplain.Click += new EventHandler(action.doBtnExplain);
			btnUpFile.Click += new EventHandler(action.DoUpFile);
			btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
			btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
			btnBillCustom.Click += new EventHandler(action.doBillCustom);
			btnSendMessage.Click += new EventHandler(action.doSendMessage);
			DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
			// doDataChange is shared by BillDate, BillCode, Department and Grid.Change, so a
			// change to that method affects all four sources at once.
			BillDate.Change += new EventHandler(action.doDataChange);
			BillCode.Change += new EventHandler(action.doDataChange);
			Employee.Change += new EventHandler(action.doEtypeChange);
			Subsite.Change += new EventHandler(action.doStypeChange);
			Department.Change += new EventHandler(action.doDataChange);
			Currency.Change += new EventHandler(action.CurrencyChange);
			// Explain and Comment each get two handlers, one for Change and one for an Enter
			// press, so value edits and Enter reach different methods.
			Explain.Change += new EventHandler(action.doExpDataChange);
			Explain.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
			Comment.Change += new EventHandler(action.doComDataChange);
			Comment.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
			RequestDate.Change += new EventHandler(action.doRequestDateChange);
			// These are the grid's lifecycle events: NewRecord, CellBeginEdit,
			// SelectionBeforeChanged and Change. The Change handler is the shared doDataChange.
			Grid.NewRecord += new EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
			Grid.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
			Grid.Change += new EventHandler(action.doDataChange);
			// doRendering receives a DataGridCellRenderingEventArgs for each cell the grid
			// renders.
			Grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doRendering);
			// SelectedRowDeleting passes CancelEventArgs, so DoSelectedRowDeleting can veto the
			// deletion by setting Cancel.
			Grid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(action.DoSelectedRowDeleting);
			// Changes in dateColumn1 go to dodatechange. textColumn1 reacts to DoubleClick through
			// selectUnit rather than to Change.
			dateColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.dodatechange);
			textColumn1.DoubleClick += new EventHandler(action.selectUnit);
			// Of the eighteen number columns, twelve (2, 3, 5, 9, 10 and 12 to 18) route
			// GetDisplayText to the single doNoCostDisplayText. Thirteen (1 to 12 and 14) have a
			// Change handler, while 13 and 15 to 18 only get a display handler here.
			numberColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
			numberColumn2.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			numberColumn2.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
			numberColumn3.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			numberColumn3.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
			numberColumn4.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
			numberColumn5.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			numberColumn5.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
			numberColumn6.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
			numberColumn7.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
			numberColumn8.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
			numberColumn9.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			numberColumn9.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
			numberColumn10.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			numberColumn10.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
			numberColumn11.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
			numberColumn12.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			numberColumn12.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
			numberColumn13.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			// numberColumn13 has only a display handler, so edits in that column raise nothing on
			// the action from this method.
			numberColumn14.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			numberColumn14.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
			numberColumn15.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			numberColumn16.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			numberColumn17.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			numberColumn18.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			dynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
			// A click on the delete column goes to dodelectrow with RowDeleteColumnClickEventArgs.
			rowDeleteColumn1.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.dodelectrow);
			// An Enter press in QueryFilter and a click on QueryPtype both reach doMultQueryPtype,
			// so the query starts the same way from either.
			QueryFilter.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
			QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
			// Stopping and freeing stopped details are separate buttons with separate handlers.
			stopdetails.Click += new EventHandler(action.doStopDetails);
			freestopdetails.Click += new EventHandler(action.doFreeStopDetails);
			// auditBill goes to DoChechBill and auditBillProcess to DoChechBillProcess.
			auditBill.Click += new EventHandler(action.DoChechBill);
			auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
			// These are the report callbacks: acReport gets its detail list and master data from
			// the action through these events.
			acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
			acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			// Loading and validating a draft are separate buttons. Import runs ImportData, which
			// is distinct from the doImportBill handler behind the ImportBill menu item.
			LoadDraft.Click += new EventHandler(action.doLoadDraft);
			VaildataDraft.Click += new EventHandler(action.doVaildata);
			Import.Click += new EventHandler(action.ImportData);
		}
		#endregion
    }
}
