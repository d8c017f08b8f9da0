/*
 * Looks up the form's named controls into typed fields, then routes their events to methods of a
 * RepairGoToBillAction. InitializeAction does both in a fixed order: it resolves every control by
 * name through GetControl, casts the form's Action, and subscribes the action's methods to form,
 * editor, menu, grid, column, hotkey and report events. The class defines no event logic of its
 * own; every subscribed method belongs to the action. Many controls share one handler, so a shared
 * handler can only tell its callers apart through the sender.
 */
namespace CarpaClient.Vch {
    
    
    /// <summary>
    /// Each internal field is null until InitializeAction assigns it, so nothing may read these
    /// controls before that method has run.
    /// </summary>
    public class RepairGoToBillForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        /// <summary>
        /// None of the hidden fields from here through MultAtype gets an event handler in
        /// InitializeAction. They hold values without a visible editor, and only other code in the
        /// assembly can use them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        internal Galbenia.Windows.Controls.HiddenField DefaultQty;
        
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        
        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        
        internal Galbenia.Windows.Controls.HiddenField VipCardNo;
        
        internal Galbenia.Windows.Controls.HiddenField VipCardKl;
        
        internal Galbenia.Windows.Controls.HiddenField GridType;
        
        internal Galbenia.Windows.Controls.HiddenField PriceTrack;
        
        internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
        
        internal Galbenia.Windows.Controls.HiddenField Costing;
        
        internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
        
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        
        internal Galbenia.Windows.Controls.HiddenField ifyearbill;
        
        /// <summary>
        /// A TextLabel listed among the hidden fields. Like them, it gets no handler.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel VipCardNote;
        
        internal Galbenia.Windows.Controls.HiddenField BaoXiuBillNumberId;
        
        internal Galbenia.Windows.Controls.HiddenField BaoXiuId;
        
        internal Galbenia.Windows.Controls.HiddenField isini;
        
        internal Galbenia.Windows.Controls.HiddenField MultAtype;
        
        /// <summary>
        /// Checke and Checker are separate controls looked up under separate keys, despite their
        /// near-identical names. Neither they nor Tallyer get a handler.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        
        internal Galbenia.Windows.Controls.TextLabel Checker;
        
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        
        internal Galbenia.Windows.Controls.Button VipInput;
        
        /// <summary>
        /// The menu button and its popup menu get no handlers of their own. Click logic sits on the
        /// individual menu items that follow, and each item has a handler not shared with any other
        /// control.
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
        /// These are layout containers only, and nothing is subscribed to them.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        
        /// <summary>
        /// No handler is attached to Denominated, so a change in it calls no action method through
        /// this form.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        
        /// <summary>
        /// AlertDay, WxMan, ExchangeRate and Atypeid1CanSelect are looked up but left without a
        /// handler.
        /// </summary>
        internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Ptype;
        
        internal Galbenia.Windows.Controls.TextEdit Serial;
        
        internal Galbenia.Windows.Controls.TextEdit BaoXiuCode;
        
        internal Galbenia.Windows.Controls.DateEdit BuyDate;
        
        internal Galbenia.Windows.Controls.TextEdit ErrDes;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit WxMan;
        
        internal Galbenia.Windows.Controls.TextEdit LinkMan;
        
        internal Galbenia.Windows.Controls.TextEdit LinkTel;
        
        internal Galbenia.Windows.Controls.TextEdit LinkAddr;
        
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        
        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit StockOut;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit StockIn;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// Only the N-prefixed editor of each pair (NChargeOffTotal, NCompleteTotal) has a change
        /// handler. ChargeOffTotal and CompleteTotal have none, so an edit made directly in them
        /// calls no action method.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
        
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        
        internal Galbenia.Windows.Controls.TextEdit entryCodeOut;
        
        internal Galbenia.Windows.Controls.TextEdit entryCodeIn;
        
        internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
        
        /// <summary>
        /// These are containers with no handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel pnlList;
        
        internal Galbenia.Windows.Controls.VPanel customPanel;
        
        /// <summary>
        /// GridOut receives every grid-level handler that GridIn gets, plus SummaryChanged. Its
        /// columns also have extra handlers for price, total, the dropdown column, quantity
        /// double-click and the serial view, so behaviour tied to those events exists on this grid
        /// only.
        /// </summary>
        internal CarpaClient.Controls.FXGrid GridOut;
        
        /// <summary>
        /// GridIn's columns have no price, total or dropdown handlers. Its number columns reach
        /// only doQtyChange, doUnitRateChange and doNQtyChange.
        /// </summary>
        internal CarpaClient.Controls.FXGrid GridIn;
        
        /// <summary>
        /// The expandable panel and its Run element are looked up without handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        
        internal Galbenia.Windows.Controls.NumberEdit Total;
        
        internal Galbenia.Windows.Controls.NumberEdit WxTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit TotalMoney;
        
        internal Galbenia.Windows.Controls.Button MultAtypeSelect;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        
        internal Galbenia.Windows.Controls.NumberEdit Preference;
        
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        
        /// <summary>
        /// GridSelect and UserCodeOrFullName are dropdowns with no change handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit GridSelect;
        
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        
        internal Galbenia.Windows.Controls.Button QueryPtype;
        
        internal Galbenia.Windows.Controls.Button auditBill;
        
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        
        /// <summary>
        /// No click handler is attached to btnPrint or SerialPrint in InitializeAction, and none to
        /// SerialPrintNum either.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction acReport;
        
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        
        internal Galbenia.Windows.Controls.Button LoadReceive;
        
        internal Galbenia.Windows.Controls.Button LoadDraft;
        
        internal Galbenia.Windows.Controls.Button Import;
        
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        
        internal Galbenia.Windows.Controls.Button VaildataSave;
        
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        
        /// <summary>
        /// The close button has no handler here. Form-level closing is observed through the form's
        /// Closing event instead.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        /// <summary>
        /// Runs all lookups first and all subscriptions after, because every subscription
        /// dereferences a field or local that an earlier lookup filled. The DebuggerNonUserCode
        /// attribute makes the debugger treat the method as non-user code, so with Just My Code
        /// enabled it steps over it. Each subscription uses +=, so calling this method twice would
        /// attach every handler a second time and each event would run its handler twice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.DefaultQty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.VipCardNo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardNo");
            this.VipCardKl = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardKl");
            this.GridType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.DoubleUnit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            this.Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            this.IfMultiCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.ifyearbill = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ifyearbill");
            this.VipCardNote = base.GetControl<Galbenia.Windows.Controls.TextLabel>("VipCardNote");
            this.BaoXiuBillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BaoXiuBillNumberId");
            this.BaoXiuId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BaoXiuId");
            this.isini = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            this.MultAtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.VipInput = base.GetControl<Galbenia.Windows.Controls.Button>("VipInput");
            this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.ShowBalance = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
            this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.AlertDay = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
            this.Ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Ptype");
            this.Serial = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Serial");
            this.BaoXiuCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BaoXiuCode");
            this.BuyDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BuyDate");
            this.ErrDes = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ErrDes");
            this.WxMan = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("WxMan");
            this.LinkMan = base.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkMan");
            this.LinkTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkTel");
            this.LinkAddr = base.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkAddr");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            this.StockOut = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
            this.StockIn = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.ChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
            this.NChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            this.Atypeid1CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            this.entryCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.entryCodeOut = base.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCodeOut");
            this.entryCodeIn = base.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCodeIn");
            this.CompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
            this.NCompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
            this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // The hotkeys, the grid columns and the second report action are kept only in locals.
            // They are needed just long enough to subscribe, because each control then holds its
            // own handler delegates.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey __hotkey3 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            this.GridOut = base.GetControl<CarpaClient.Controls.FXGrid>("GridOut");
            // Column keys embed the owning grid's name, so GridOut's xWSelectorColumn1 and
            // GridIn's xWSelectorColumn1 are different controls. The local variable numbers
            // continue across grids instead: GridIn's xWSelectorColumn1 becomes
            // __columnxWSelectorColumn5 and its xWNumberColumn1 becomes __columnxWNumberColumn6.
            // Match a column by its key, not by its variable name.
            Galbenia.Windows.Controls.XWSelectorColumn __columnxWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __columnxWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __columnxWSelectorColumn3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __columnxWSelectorColumn4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __columnxWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __columnxWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __columnxWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn3");
            Galbenia.Windows.Controls.DropDownColumn __columndropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍GridOut卍dropDownColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __columnxWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __columnxWNumberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWDynamicColumn __columnxWDynamicColumn1 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍GridOut卍xWDynamicColumn1");
            this.GridIn = base.GetControl<CarpaClient.Controls.FXGrid>("GridIn");
            Galbenia.Windows.Controls.XWSelectorColumn __columnxWSelectorColumn5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __columnxWSelectorColumn6 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __columnxWNumberColumn6 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __columnxWNumberColumn7 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __columnxWNumberColumn8 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __columnxWSelectorColumn7 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWDynamicColumn __columnxWDynamicColumn2 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍GridIn卍xWDynamicColumn1");
            this.SerialPanel = base.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.Total = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Total");
            this.WxTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("WxTotal");
            this.TotalMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalMoney");
            this.MultAtypeSelect = base.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
            this.Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.Preference = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preference");
            this.TotalInmoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            this.GridSelect = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("GridSelect");
            this.UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // The second report action sits between SerialPrint and SerialPrintNum and is held
            // only as a local, unlike acReport.
            Galbenia.Windows.Controls.ReportAction __reportAction1 = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrintNum = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadReceive = base.GetControl<Galbenia.Windows.Controls.Button>("LoadReceive");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.Import = base.GetControl<Galbenia.Windows.Controls.Button>("Import");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // This is a direct cast. If Action is not a RepairGoToBillAction or a subclass of it,
            // InvalidCastException is thrown here, before any handler is attached, so the form
            // ends up with controls looked up but none wired.
            RepairGoToBillAction action = ((RepairGoToBillAction)(this.Action));
            // doFormChange receives the form-level Change event, which is separate from the
            // per-control change handlers below.
            this.Change += new System.EventHandler(action.doFormChange);
            // doFormClose gets CancelEventArgs, so it can set Cancel to keep the form open.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            // doReceiveQueryLoad runs when the Loaded event fires, and every control field has
            // already been assigned by then.
            this.Loaded += new System.EventHandler(action.doReceiveQueryLoad);
            // The VIP input button and __hotkey3 both run doVipCardInput, so the button and that
            // hotkey lead to the same code.
            this.VipInput.Click += new System.EventHandler(action.doVipCardInput);
            this.ShowBalance.Click += new System.EventHandler(action.doShowBalance);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
            // doDataChange is the common change sink. Sixteen subscriptions in this method reach
            // it, from date, text, selector and number editors and from both grids, so that method
            // cannot assume any one sender type. For example, an edit in BillCode and an edit in
            // LinkTel both arrive there, told apart only by the sender.
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            // Subsite, Btype and Employee each have a dedicated change handler. Department, in
            // contrast, only reaches the shared doDataChange.
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Btype.Change += new System.EventHandler(action.doBtypeChange);
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            // Ptype is wired for Enter only, not for Change, so a value typed without pressing
            // Enter calls no handler subscribed here.
            this.Ptype.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doPTypeEnterPress);
            this.Serial.Change += new System.EventHandler(action.doDataChange);
            this.BaoXiuCode.Change += new System.EventHandler(action.doDataChange);
            this.BuyDate.Change += new System.EventHandler(action.doDataChange);
            this.ErrDes.Change += new System.EventHandler(action.doDataChange);
            this.LinkMan.Change += new System.EventHandler(action.doDataChange);
            this.LinkTel.Change += new System.EventHandler(action.doDataChange);
            this.LinkAddr.Change += new System.EventHandler(action.doDataChange);
            // Currency changes go to CurrencyChange, while ExchangeRate has no handler, so editing
            // the rate alone calls nothing in the action.
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            // StockOut and StockIn share doKtypeChange. Any different treatment of the two
            // selectors must come from checking the sender.
            this.StockOut.Change += new System.EventHandler(action.doKtypeChange);
            this.StockIn.Change += new System.EventHandler(action.doKtypeChange);
            // Explain and Comment each send a value change and an Enter press to two different
            // methods.
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            // NChargeOffTotal's change runs ChangeChargeOffTotal, which is named after the
            // un-prefixed ChargeOffTotal, although that editor has no handler itself.
            this.NChargeOffTotal.Change += new System.EventHandler(action.ChangeChargeOffTotal);
            // All three entry-code boxes call DoEntryCodeEnter, which receives the box where Enter
            // was pressed as its sender.
            this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.entryCodeOut.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.entryCodeIn.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.NCompleteTotal.Change += new System.EventHandler(action.doNCompleteTotalChange);
            // __hotkey1 and __hotkey2 each have a handler used nowhere else in this method.
            __hotkey1.Execute += new System.EventHandler(action.doCtrlShiftF2);
            __hotkey2.Execute += new System.EventHandler(action.doSelectGoodsNumber);
            __hotkey3.Execute += new System.EventHandler(action.doVipCardInput);
            // GridOut and GridIn share doNewRecord, doGridCellBeginEdit, doDisplayRowSerial,
            // doSelectionBeforeChangedNew, doDataChange, doLoadSerial and
            // DoLeftCornerHeaderRendering. Each of these must use the sender to know which grid
            // raised the event.
            this.GridOut.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.GridOut.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            // Double-clicking a row calls doDisplayRowSerial. This is distinct from the first
            // column's DoubleClick, which goes to doViewOutSerial.
            this.GridOut.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.GridOut.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChangedNew);
            this.GridOut.Change += new System.EventHandler(action.doDataChange);
            // SummaryChanged is subscribed on GridOut only. Summary changes in GridIn reach no
            // handler.
            this.GridOut.SummaryChanged += new System.EventHandler(action.doSummaryChanged);
            // doLoadSerial runs on both SelectionChanged and GotFocus, so returning focus to the
            // grid calls it again even when the selected row is unchanged.
            this.GridOut.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            this.GridOut.GotFocus += new System.EventHandler(action.doLoadSerial);
            this.GridOut.LeftCornerHeaderRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridLeftCornerHeaderRenderingEventArgs>(action.DoLeftCornerHeaderRendering);
            // The first selector column sends ShortcutPress and DoubleClick to doViewOutSerial,
            // although the two events carry different argument types. doGetSNDisplayText supplies
            // its display text.
            __columnxWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            __columnxWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            __columnxWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            // doPtypeChange is shared by four selector columns: two in GridOut and two in GridIn.
            __columnxWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __columnxWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            // The fourth selector column is the only column wired to doItemChangeForOnlyCargo.
            __columnxWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChangeForOnlyCargo);
            // In GridOut, the first number column handles both double-click (doQtyDblClick) and
            // value change (doQtyChange). GridIn's matching column has only the change handler.
            __columnxWNumberColumn1.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            __columnxWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            __columnxWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            __columnxWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTotalChange);
            // The dropdown column exists in GridOut only, and its changes go to WxPropertyChange.
            __columndropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.WxPropertyChange);
            __columnxWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            __columnxWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            // Both dynamic columns use SaleBillAction_BeforeNotifyConfig through the
            // NotifyConfigEventHandler delegate type, rather than EventHandler<T>.
            __columnxWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // GridIn gets the same grid-level handlers as GridOut, apart from SummaryChanged.
            this.GridIn.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.GridIn.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.GridIn.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.GridIn.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChangedNew);
            this.GridIn.Change += new System.EventHandler(action.doDataChange);
            this.GridIn.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            this.GridIn.GotFocus += new System.EventHandler(action.doLoadSerial);
            this.GridIn.LeftCornerHeaderRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridLeftCornerHeaderRenderingEventArgs>(action.DoLeftCornerHeaderRendering);
            // GridIn's first two selector columns share doPtypeChange with GridOut's second and
            // third.
            __columnxWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __columnxWSelectorColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __columnxWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            __columnxWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            __columnxWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            // GridIn's third selector column shares doGetSNDisplayText with GridOut's first
            // column, so that method serves both grids.
            __columnxWSelectorColumn7.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            __columnxWDynamicColumn2.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // Total reports through doDataChange, while WxTotal and TotalMoney each have their own
            // change handler.
            this.Total.Change += new System.EventHandler(action.doDataChange);
            this.WxTotal.Change += new System.EventHandler(action.doWxtotalChange);
            this.TotalMoney.Change += new System.EventHandler(action.doWxfDataChange);
            // MultAtypeSelect opens doMultAtypeSelect on click. Atype, Preference and TotalInmoney
            // only feed doDataChange.
            this.MultAtypeSelect.Click += new System.EventHandler(action.doMultAtypeSelect);
            this.Atype.Change += new System.EventHandler(action.doDataChange);
            this.Preference.Change += new System.EventHandler(action.doDataChange);
            this.TotalInmoney.Change += new System.EventHandler(action.doDataChange);
            // Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype, so
            // the query can start from either control, each time with a different argument type.
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
            // auditBill and auditBillProcess each have a handler of their own.
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            // acReport has handlers for InitDetailList, InitDetailData and GetMasterData.
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.InitDetailData += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailDataEventArgs>(action.doInitReportDetailData);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // The second report action has GetMasterData and InitDetailList handlers but none for
            // InitDetailData.
            __reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            // Each of the four load and import buttons runs a separate handler.
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadReceive.Click += new System.EventHandler(action.doLoadReceive);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            this.Import.Click += new System.EventHandler(action.ImportData);
            // VaildataDraft and VaildataSave both run doVaildata, so the sender is what tells the
            // draft button from the save button.
            this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
            // btnQueryAtype is the last subscription. Its click runs doQueryAuditAtype.
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
        }
    }
}
