/*
 * Connects a bill-entry form's controls to typed fields and to the handlers of an
 * OverFlowBillAction. InitializeAction first looks up every control by the name string matching
 * its field or local. It then casts Action and hooks the form-level events, menu items, header
 * editors, hotkeys, the FXGrid and its columns, the two report actions and the draft and save
 * buttons. The hotkeys, grid columns and second report action are needed only for wiring, so they
 * are held in locals rather than fields. Several events share one handler, so such a handler can
 * tell its callers apart only through sender or its event args.
 */
namespace SelneFen.Vch
{
	using Galbenia.Windows.Controls;
	using CarpaClient.Vch;
	
	public class OverFlowBillForm : Form
	{
		/// <summary>
		/// All lookups run before any handler is attached, so every field and local used in the
		/// wiring below is already assigned when its event is hooked. Moving a subscription above
		/// its lookup would dereference a null field.
		/// </summary>
		protected override void InitializeAction()
		{
            // The hidden fields from BillType to UserConfig get no handler in this method; they
            // are only looked up and stored.
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.DefaultQty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.GridType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.DoubleUnit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            this.Costing = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            this.IfMultiCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            this.PrintOrder = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            // Checke, UpdateE, Checker, Tallyer and VipCardNote are stored with no event hooked,
            // so the form does nothing for them beyond holding the reference.
            this.Checke = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.VipCardNote = this.GetControl<Galbenia.Windows.Controls.Label>("VipCardNote");
            this.RefreshPriceTotal = this.GetControl<Galbenia.Windows.Controls.Button>("RefreshPriceTotal");
            // BillAssistant and pmDropDown are stored without handlers. The menu items looked up
            // next each get their own Click handler below.
            this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.StockQtyInTime = this.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.ImportBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
            this.RedWord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.DeleteIsQtyZero = this.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            this.IfWx = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IfWx");
            this.FlowPanelParent = this.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Stock = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.entryCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // Both hotkeys are held only in locals and used solely to wire their Execute events
            // below; the form keeps no field for them.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The grid's column controls are looked up under their full names as they stand and
            // held in locals. Each is used only to subscribe its Change, DoubleClick,
            // GetDisplayText or BeforeNotifyConfig event further down.
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            // SerialPanel and SerialPanelRun are stored without handlers in this method.
            this.SerialPanel = this.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            // btnPrint and SerialPrint get no Click handler here; only the two report actions have
            // events wired.
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // Unlike acReport, __reportAction1 lives in a local, so the form holds no field for
            // it. Its GetMasterData and InitDetailList events go to their own serial handlers.
            Galbenia.Windows.Controls.ReportAction __reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrintNum = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			// This is a direct cast. If Action is not an OverFlowBillAction, it throws
			// InvalidCastException after all lookups but before any event is hooked, leaving the
			// fields set and no handlers attached.
			var action = (OverFlowBillAction)this.Action;
			// Closing passes a CancelEventArgs, so doFormClose gets the chance to set Cancel.
			// Change and Loaded receive plain EventArgs.
			this.Change += new System.EventHandler(action.doFormChange);
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
			this.Loaded += new System.EventHandler(action.DoFormLoaded);
			this.RefreshPriceTotal.Click += new System.EventHandler(action.doRefreshPriceTotal);
			// Each drop-down menu item has its own handler; none of these twelve is shared with
			// another control.
			this.StockQtyInTime.Click += new System.EventHandler(action.doStockQtyInTime);
			this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
			this.modifyBill.Click += new System.EventHandler(action.doModiBill);
			this.ImportBill.Click += new System.EventHandler(action.doImportBill);
			this.RedWord.Click += new System.EventHandler(action.doRedWord);
			this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
			this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
			this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
			this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
			this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
			this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
			this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
			this.IfWx.Change += new System.EventHandler(action.doChangeWx);
			// doDataChange is shared by BillDate, BillCode, Department and the grid's Change
			// event. It runs for header edits and for row edits alike, so a change to it affects
			// all four sources.
			this.BillDate.Change += new System.EventHandler(action.doDataChange);
			this.BillCode.Change += new System.EventHandler(action.doDataChange);
			// Employee, Subsite and Stock each have a dedicated change handler instead of
			// doDataChange, and Currency goes to CurrencyChange. ExchangeRate, though stored, gets
			// no handler here.
			this.Employee.Change += new System.EventHandler(action.doEtypeChange);
			this.Subsite.Change += new System.EventHandler(action.doStypeChange);
			this.Department.Change += new System.EventHandler(action.doDataChange);
			this.Stock.Change += new System.EventHandler(action.doKtypeChange);
			this.Currency.Change += new System.EventHandler(action.CurrencyChange);
			// Explain and Comment each hook both Change and EnterPress, with separate methods per
			// control and per event. Pressing Enter and committing a change therefore reach
			// different handlers.
			this.Explain.Change += new System.EventHandler(action.doExpDataChange);
			this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
			this.Comment.Change += new System.EventHandler(action.doComDataChange);
			this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
			// entryCode has no Change handler, so from this form only the Enter key reaches
			// DoEntryCodeEnter.
			this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
			__hotkey1.Execute += new System.EventHandler(action.doCtrlShiftF2);
			__hotkey2.Execute += new System.EventHandler(action.doSelectGoodsNumber);
			// Each grid event has its own handler except Change, which joins the shared
			// doDataChange. SelectionBeforeChanged and SelectionChanged go to two different
			// methods.
			this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
			this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
			this.Grid.Change += new System.EventHandler(action.doDataChange);
			this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
			this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
			this.Grid.AfterDataBind += new System.EventHandler(action.DoAfterDaBind);
			// xWSelectorColumn1 and xWSelectorColumn2 share doPtypeChange, while xWSelectorColumn3
			// uses doItemChangeForOnlyCargo. doPtypeChange therefore cannot assume which of its
			// two columns fired; that has to come from sender or the ColumnChangeEventArgs.
			__卍Grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
			__卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
			__卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChangeForOnlyCargo);
			// Both date columns share doProduceDateOrValidDateEnter, and it is hooked to their
			// Change events, not to an Enter press.
			__卍Grid卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
			__卍Grid卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
			// textColumn1 reacts to DoubleClick rather than Change, routing to selectUnit.
			__卍Grid卍textColumn1.DoubleClick += new System.EventHandler(action.selectUnit);
			// The four number columns here each have their own Change handler, so an edit in one
			// column fires only that column's method. Any update of the other three columns is up
			// to the handlers themselves.
			__卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
			__卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
			__卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
			__卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
			// Columns 5 and 6 each pair a Change handler with GetDisplayText. Both share
			// doNoCostDisplayText, so one method decides the displayed text of both columns.
			__卍Grid卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
			__卍Grid卍xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			__卍Grid卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTotalPriceChange);
			__卍Grid卍xWNumberColumn6.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			// xWSelectorColumn4 also pairs Change with GetDisplayText, but its display handler,
			// doGetSNDisplayText, is separate from the one used by columns 5 and 6.
			__卍Grid卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.SerialNumChange);
			__卍Grid卍xWSelectorColumn4.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
			// xWDynamicColumn1 uses a NotifyConfigEventHandler delegate rather than an
			// EventHandler. Its handler is SaleBillAction_BeforeNotifyConfig on this same
			// OverFlowBillAction.
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
			// QueryFilter's EnterPress and QueryPtype's Click both reach doMultQueryPtype. The
			// same handler runs whether Enter is pressed in the filter box or the button is
			// clicked, receiving EnterPressEventArgs in one case and plain EventArgs in the other.
			this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
			this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
			// auditBill and auditBillProcess go to two separate handlers, DoChechBill and
			// DoChechBillProcess.
			this.auditBill.Click += new System.EventHandler(action.DoChechBill);
			this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
			// Each report action gets both a master-data handler and a detail-list handler. The
			// two report actions use different pairs, so acReport and __reportAction1 can supply
			// different content.
			this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
			this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			__reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
			__reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
			this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
			this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
			// VaildataDraft and VaildataSave share doVaildata, so the handler can tell draft from
			// save only through sender.
			this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
			this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
			this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
		}
		
		/// <summary>
		/// Like every field below, this is internal and holds null until InitializeAction assigns
		/// it.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField BillType;
		
		internal Galbenia.Windows.Controls.HiddenField DefaultQty;
		
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		
		internal Galbenia.Windows.Controls.HiddenField CheckIndex;
		
		internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
		
		internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
		
		internal Galbenia.Windows.Controls.HiddenField GridType;
		
		internal Galbenia.Windows.Controls.HiddenField PriceTrack;
		
		internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
		
		internal Galbenia.Windows.Controls.HiddenField Costing;
		
		internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
		
		internal Galbenia.Windows.Controls.HiddenField PrintOrder;
		
		internal Galbenia.Windows.Controls.HiddenField PrintDraft;
		
		internal Galbenia.Windows.Controls.HiddenField UserConfig;
		
		internal Galbenia.Windows.Controls.TextLabel Checke;
		
		internal Galbenia.Windows.Controls.TextLabel UpdateE;
		
		internal Galbenia.Windows.Controls.TextLabel Checker;
		
		internal Galbenia.Windows.Controls.TextLabel Tallyer;
		
		internal Galbenia.Windows.Controls.Label VipCardNote;
		
		internal Galbenia.Windows.Controls.Button RefreshPriceTotal;
		
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		
		internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
		
		internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
		
		internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
		
		internal Galbenia.Windows.Controls.MenuItem modifyBill;
		
		internal Galbenia.Windows.Controls.MenuItem ImportBill;

        internal Galbenia.Windows.Controls.MenuItem RedWord;

        internal Galbenia.Windows.Controls.MenuItem btnBillLog;

        internal Galbenia.Windows.Controls.MenuItem btnUpFile;

        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;

        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;

        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;

        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;

        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;

        internal Galbenia.Windows.Controls.CheckBox IfWx;

        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;

        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;

        internal Galbenia.Windows.Controls.DateEdit BillDate;

        internal Galbenia.Windows.Controls.TextEdit BillCode;

        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;

        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;

        internal Galbenia.Windows.Controls.XWSelectorEdit Department;

        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;

        internal Galbenia.Windows.Controls.DropDownEdit Currency;

        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;

        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;

        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;

        internal Galbenia.Windows.Controls.TextEdit entryCode;

        internal Galbenia.Windows.Controls.VPanel pnlList;

        internal Galbenia.Windows.Controls.VPanel customPanel;

        /// <summary>
        /// Grid is typed as CarpaClient.Controls.FXGrid rather than a Galbenia DataGrid. The form
        /// keeps no field for any single column, so code outside InitializeAction has only Grid
        /// itself to work from.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;

        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;

        internal Galbenia.Windows.Controls.Run SerialPanelRun;

        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;

        internal Galbenia.Windows.Controls.TextEdit QueryFilter;

        internal Galbenia.Windows.Controls.Button QueryPtype;

        internal Galbenia.Windows.Controls.Button auditBill;

        internal Galbenia.Windows.Controls.Button auditBillProcess;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.ReportAction acReport;

        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;

        /// <summary>
        /// SerialPrintNum is stored with no Change handler wired in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;

        internal Galbenia.Windows.Controls.Button LoadAuditBill;

        internal Galbenia.Windows.Controls.Button LoadDraft;

        internal Galbenia.Windows.Controls.Button VaildataDraft;

        internal Galbenia.Windows.Controls.Button VaildataSave;

        internal Galbenia.Windows.Controls.Button btnQueryAtype;

        /// <summary>
        /// btnClose is stored with no handler wired here. The form's Closing event is the one
        /// hooked to doFormClose.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
    }
}
