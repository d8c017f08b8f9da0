/*
 * Finds this bill form's controls by name, stores them in typed fields and routes their events to
 * one RepairSendBackBillAction instance. InitializeAction passes each control's name as a string
 * to GetControl, and that string is the only link between a field and its control. Controls that
 * only need event wiring are kept in locals and not stored: two hotkeys, nine grid columns and a
 * second report action. After the lookups, the form's Action is cast to RepairSendBackBillAction
 * and each event is bound to one of its methods. Several of those methods are shared by more than
 * one control.
 */
namespace CarpaClient.Vch {
    using System;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    
    
    /// <summary>
    /// Every field below is a reference type with no initializer, so each stays null until
    /// InitializeAction assigns it. Fields are internal, so other types in the same assembly can
    /// reach them.
    /// </summary>
    public class RepairSendBackBillForm : Form {
        
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        /// <summary>
        /// No event handler is attached in this file to any hidden field from BillType through
        /// MultAtype. They are only looked up, so the values they hold are set and read elsewhere.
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
        
        internal Galbenia.Windows.Controls.HiddenField ifyearbill;
        
        internal Galbenia.Windows.Controls.HiddenField isini;
        
        internal Galbenia.Windows.Controls.HiddenField MultAtype;
        
        /// <summary>
        /// Like the hidden fields, the three text labels Checke, Checker and Tallyer get no event
        /// handlers here.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        
        internal Galbenia.Windows.Controls.TextLabel Checker;
        
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        
        /// <summary>
        /// BillAssistant and pmDropDown are looked up but not wired. Each menu item from
        /// ShowBalance to btnSendMessage is bound to its own distinct Click handler.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        
        internal Galbenia.Windows.Controls.MenuItem ShowBalance;
        
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        
        /// <summary>
        /// FlowPanelParent and FlowPanel are containers fetched for reference only, with no events
        /// bound.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        
        /// <summary>
        /// BillDate and BillCode share doDataChange, while Subsite, Btype, Employee and Stock each
        /// have a dedicated change handler. Denominated, ExchangeRate and AlertDay get no handler
        /// at all.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        
        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
        
        internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
        
        /// <summary>
        /// CompleteTotal and NCompleteTotal form a pair, as do ChargeOffTotal and NChargeOffTotal
        /// below. In each pair only the N-prefixed editor has a Change handler, so edits to the
        /// other editor trigger nothing wired in this file.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
        
        /// <summary>
        /// Explain and Comment each subscribe to both Change and EnterPress, with separate handlers
        /// per control and per event. Most other header editors bind only Change.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// Atypeid1CanSelect has no handler here. Atype further down, by contrast, is wired to the
        /// shared doDataChange.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
        
        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        
        /// <summary>
        /// pnlList and customPanel are layout containers with no events bound.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel pnlList;
        
        internal Galbenia.Windows.Controls.VPanel customPanel;
        
        /// <summary>
        /// Grid is an FXGrid from CarpaClient.Controls rather than a Galbenia control. Its own
        /// events, plus those of nine columns fetched as locals, make up most of the wiring in
        /// InitializeAction.
        /// </summary>
        internal FXGrid Grid;
        
        /// <summary>
        /// SerialPanel and SerialPanelRun are fetched but receive no handlers in this file.
        /// </summary>
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        
        /// <summary>
        /// doHiddenColumn is the only handler bound to this checkbox, and it runs on Change.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox SetVisible;
        
        /// <summary>
        /// The MultAtypeSelect button's Click goes to doMultAtypeSelect. It is separate from the
        /// MultAtype hidden field declared above.
        /// </summary>
        internal Galbenia.Windows.Controls.Button MultAtypeSelect;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        
        /// <summary>
        /// Preference and TotalInmoney both feed the shared doDataChange handler.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Preference;
        
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        
        /// <summary>
        /// auditBill and auditBillProcess each have their own Click handler, DoChechBill and
        /// DoChechBillProcess.
        /// </summary>
        internal Galbenia.Windows.Controls.Button auditBill;
        
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        
        /// <summary>
        /// btnPrint itself is not wired. The handlers sit on acReport, whose master-data and
        /// detail-list events go to the action.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction acReport;
        
        /// <summary>
        /// SerialPrint is paired with the local __reportAction1, which receives the serial variants
        /// of the report handlers. SerialPrint itself, like btnPrint, gets no handler.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        
        /// <summary>
        /// No event is bound to the SerialPrintNum drop-down.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        
        /// <summary>
        /// Each of the three load buttons is bound to its own handler: doLoadAuditBill,
        /// doLoadReceive and doLoadDraft.
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        
        internal Galbenia.Windows.Controls.Button LoadReceive;
        
        internal Galbenia.Windows.Controls.Button LoadDraft;
        
        /// <summary>
        /// VaildataDraft and VaildataSave both call the same doVaildata handler, so changing that
        /// method changes what both buttons do.
        /// </summary>
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        
        internal Galbenia.Windows.Controls.Button VaildataSave;
        
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        
        internal Galbenia.Windows.Controls.Button Import;
        
        /// <summary>
        /// No handler is attached to btnClose here. The form-level Closing event is bound to
        /// doFormClose instead.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        /// <summary>
        /// This attribute makes the debugger step over the method by default. The method only adds
        /// subscriptions and never removes any, so calling it again would subscribe a second time
        /// on every control GetControl hands back again.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // All lookups run before any subscription because the += lines below dereference these
            // fields. Subscribing through a field that is still null throws
            // NullReferenceException.
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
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
            this.ifyearbill = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ifyearbill");
            this.isini = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            this.MultAtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            this.Checke = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.ShowBalance = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
            this.ShowHeadDetail = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.FlowPanelParent = this.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Denominated = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Stock = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            this.AlertDay = this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
            this.CompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
            this.NCompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
            this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.Atypeid1CanSelect = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            this.ChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
            this.NChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            this.pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // The two hotkeys are locals because they are needed only to attach their Execute
            // handlers, doCtrlShiftF2 and doSelectGoodsNumber.
            Hotkey __hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            Hotkey __hotkey2 = this.GetControl<Hotkey>("__hotkey2");
            this.Grid = this.GetControl<FXGrid>("Grid");
            // These nine column lookups use strings with the __卍Grid卍 prefix. Each string must
            // match the registered name of its column exactly, because nothing else ties a local
            // to its column.
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            // SerialPanel is looked up after the grid columns. Lookup order has no effect here,
            // since each call is independent and keyed only by name.
            this.SerialPanel = this.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.SetVisible = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SetVisible");
            this.MultAtypeSelect = this.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
            this.Atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.Preference = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preference");
            this.TotalInmoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // __reportAction1 is a second report action, kept as a local. Near the end of the
            // method it is wired to doGetSerialReportMasterData and doInitSerialReportDetailList,
            // in parallel with acReport.
            Galbenia.Windows.Controls.ReportAction __reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrintNum = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadReceive = this.GetControl<Galbenia.Windows.Controls.Button>("LoadReceive");
            this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.Import = this.GetControl<Galbenia.Windows.Controls.Button>("Import");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // This cast ties the form to RepairSendBackBillAction: if Action holds any other type,
            // the explicit cast throws InvalidCastException after the lookups but before any
            // handler is attached. The local has the same name as its type, which C# allows. Every
            // handler below is a method of this one instance.
            RepairSendBackBillAction RepairSendBackBillAction = ((CarpaClient.Vch.RepairSendBackBillAction)(this.Action));
            // The form-level Change event goes to doFormChange, which is separate from the
            // doDataChange handler used by individual editors.
            this.Change += new System.EventHandler(RepairSendBackBillAction.doFormChange);
            // doFormClose receives CancelEventArgs, whose Cancel flag lets a handler ask for the
            // close to be stopped.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(RepairSendBackBillAction.doFormClose);
            this.ShowBalance.Click += new System.EventHandler(RepairSendBackBillAction.doShowBalance);
            this.ShowHeadDetail.Click += new System.EventHandler(RepairSendBackBillAction.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(RepairSendBackBillAction.doModiBill);
            this.RedWord.Click += new System.EventHandler(RepairSendBackBillAction.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(RepairSendBackBillAction.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(RepairSendBackBillAction.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(RepairSendBackBillAction.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(RepairSendBackBillAction.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(RepairSendBackBillAction.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(RepairSendBackBillAction.doSendMessage);
            // doDataChange is the shared change handler for seven sources: BillDate, BillCode,
            // Department, the Grid itself, Atype, Preference and TotalInmoney. Any change to that
            // method affects all seven.
            this.BillDate.Change += new System.EventHandler(RepairSendBackBillAction.doDataChange);
            this.BillCode.Change += new System.EventHandler(RepairSendBackBillAction.doDataChange);
            // Handler names do not follow control names: Subsite goes to doStypeChange, Employee
            // to doEtypeChange and Stock to doKtypeChange. Search by handler name when tracing
            // these.
            this.Subsite.Change += new System.EventHandler(RepairSendBackBillAction.doStypeChange);
            this.Btype.Change += new System.EventHandler(RepairSendBackBillAction.doBtypeChange);
            this.Employee.Change += new System.EventHandler(RepairSendBackBillAction.doEtypeChange);
            this.Department.Change += new System.EventHandler(RepairSendBackBillAction.doDataChange);
            this.Stock.Change += new System.EventHandler(RepairSendBackBillAction.doKtypeChange);
            // Currency's drop-down is bound to CurrencyChange, which breaks the do-prefix pattern.
            // ExchangeRate, shown beside it, has no handler of its own.
            this.Currency.Change += new System.EventHandler(RepairSendBackBillAction.CurrencyChange);
            // Only the N-prefixed total is watched, through doNCompleteTotalChange.
            this.NCompleteTotal.Change += new System.EventHandler(RepairSendBackBillAction.doNCompleteTotalChange);
            this.Explain.Change += new System.EventHandler(RepairSendBackBillAction.doExpDataChange);
            // EnterPress passes EnterPressEventArgs, so doExpEnterPress and doComEnterPress get a
            // different argument type from the plain Change handlers on the same editors.
            this.Explain.EnterPress += new System.EventHandler<EnterPressEventArgs>(RepairSendBackBillAction.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(RepairSendBackBillAction.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<EnterPressEventArgs>(RepairSendBackBillAction.doComEnterPress);
            // NChargeOffTotal is bound to ChangeChargeOffTotal, another name outside the do-prefix
            // pattern.
            this.NChargeOffTotal.Change += new System.EventHandler(RepairSendBackBillAction.ChangeChargeOffTotal);
            __hotkey1.Execute += new System.EventHandler(RepairSendBackBillAction.doCtrlShiftF2);
            __hotkey2.Execute += new System.EventHandler(RepairSendBackBillAction.doSelectGoodsNumber);
            // NewRecord and CellBeginEdit use Galbenia-specific argument types, so their handlers
            // receive grid data rather than plain EventArgs.
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(RepairSendBackBillAction.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(RepairSendBackBillAction.doGridCellBeginEdit);
            // A row double-click goes to doDisplayRowSerial. A selection change goes to
            // doLoadSerial further down.
            this.Grid.RowDoubleClick += new System.EventHandler(RepairSendBackBillAction.doDisplayRowSerial);
            // Both sides of a row switch are observed: doSelectionBeforeChanged on
            // SelectionBeforeChanged, and doLoadSerial on SelectionChanged.
            this.Grid.SelectionBeforeChanged += new System.EventHandler(RepairSendBackBillAction.doSelectionBeforeChanged);
            this.Grid.Change += new System.EventHandler(RepairSendBackBillAction.doDataChange);
            this.Grid.SelectionChanged += new System.EventHandler(RepairSendBackBillAction.doLoadSerial);
            // Column 1 sends both ShortcutPress and DoubleClick to doViewOutSerial. The two events
            // pass different argument types, so under C# delegate contravariance that method's
            // second parameter must be a common base of SelectorShortcutPressEventArgs and
            // SelectorDoubleClickEventArgs.
            __卍Grid卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(RepairSendBackBillAction.doViewOutSerial);
            // GetDisplayText on the same column lets doGetSNDisplayText supply the text the column
            // shows.
            __卍Grid卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(RepairSendBackBillAction.doGetSNDisplayText);
            __卍Grid卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(RepairSendBackBillAction.doViewOutSerial);
            // Selector columns 2 and 3 share doPtypeChange, so that handler runs for edits in
            // either column.
            __卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(RepairSendBackBillAction.doPtypeChange);
            __卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(RepairSendBackBillAction.doPtypeChange);
            // Number columns 1 and 2 share doQtyChange. Column 2 also binds DoubleClick to
            // doQtyDblClick, using the plain EventHandler type.
            __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(RepairSendBackBillAction.doQtyChange);
            __卍Grid卍xWNumberColumn2.DoubleClick += new System.EventHandler(RepairSendBackBillAction.doQtyDblClick);
            __卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(RepairSendBackBillAction.doQtyChange);
            // Number columns 3, 4 and 5 each have their own change handler: doUnitRateChange,
            // doNQtyChange and doCompleteQtyChange.
            __卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(RepairSendBackBillAction.doUnitRateChange);
            __卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(RepairSendBackBillAction.doNQtyChange);
            __卍Grid卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(RepairSendBackBillAction.doCompleteQtyChange);
            // BeforeNotifyConfig uses the NotifyConfigEventHandler delegate type rather than
            // EventHandler<T>. The handler is bound under the name
            // SaleBillAction_BeforeNotifyConfig.
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(RepairSendBackBillAction.SaleBillAction_BeforeNotifyConfig);
            // Toggling SetVisible calls doHiddenColumn.
            this.SetVisible.Change += new System.EventHandler(RepairSendBackBillAction.doHiddenColumn);
            // Clicking MultAtypeSelect calls doMultAtypeSelect.
            this.MultAtypeSelect.Click += new System.EventHandler(RepairSendBackBillAction.doMultAtypeSelect);
            this.Atype.Change += new System.EventHandler(RepairSendBackBillAction.doDataChange);
            this.Preference.Change += new System.EventHandler(RepairSendBackBillAction.doDataChange);
            this.TotalInmoney.Change += new System.EventHandler(RepairSendBackBillAction.doDataChange);
            // DoChechBill and DoChechBillProcess are bound by name exactly as written.
            this.auditBill.Click += new System.EventHandler(RepairSendBackBillAction.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(RepairSendBackBillAction.DoChechBillProcess);
            // acReport subscribes InitDetailList before GetMasterData, and __reportAction1 does
            // the reverse. Because these are different events, subscription order does not affect
            // when each one fires.
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(RepairSendBackBillAction.doInitReportDetailList);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(RepairSendBackBillAction.doGetReportMasterData);
            // The serial report action has its own handler pair, so output from SerialPrint can
            // differ from btnPrint's without either affecting the other.
            __reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(RepairSendBackBillAction.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(RepairSendBackBillAction.doInitSerialReportDetailList);
            // Each Load button runs its own handler, with no shared code path through this
            // binding.
            this.LoadAuditBill.Click += new System.EventHandler(RepairSendBackBillAction.doLoadAuditBill);
            this.LoadReceive.Click += new System.EventHandler(RepairSendBackBillAction.doLoadReceive);
            this.LoadDraft.Click += new System.EventHandler(RepairSendBackBillAction.doLoadDraft);
            // This is the same doVaildata handler bound again for VaildataSave on the next line.
            this.VaildataDraft.Click += new System.EventHandler(RepairSendBackBillAction.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(RepairSendBackBillAction.doVaildata);
            // btnQueryAtype goes to doQueryAuditAtype, and Import goes to ImportData, the last
            // binding the method makes.
            this.btnQueryAtype.Click += new System.EventHandler(RepairSendBackBillAction.doQueryAuditAtype);
            this.Import.Click += new System.EventHandler(RepairSendBackBillAction.ImportData);
        }
    }
}
