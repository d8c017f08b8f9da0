/*
 * Binds a form's named controls to typed fields and routes their events to methods on the form's
 * action object. InitializeAction resolves every control through GetControl by its name string.
 * Header editors, menu items, panels, buttons and the grid go into fields; hotkeys and the 28 grid
 * columns stay in locals. It then casts Action to ReceiptForBuyBillAction and subscribes that
 * object's methods to form, editor, menu, hotkey, grid, column, report and button events. The
 * behaviour lives in those handlers; this class only holds references and routes events, so
 * renaming a control also means renaming its lookup string.
 */
namespace CarpaClient.Vch {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using System.Windows.Browser;
    
    
    /// <summary>
    /// Every field is null until InitializeAction assigns it, so code that reads one earlier sees
    /// null. The fields are internal, so other types in the same assembly can reach these controls
    /// directly.
    /// </summary>
    public class ReceiptForBuyBillForm : Form {
        
        /// <summary>
        /// lblTitle and the hidden fields that follow, down to isini, are looked up and stored, but
        /// InitializeAction attaches no handler to any of them.
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblTitle;
        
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
        
        internal Galbenia.Windows.Controls.HiddenField hdTax;
        
        internal Galbenia.Windows.Controls.HiddenField isini;
        
        /// <summary>
        /// The four TextLabel fields Checke, UpdateE, Checker and Tallyer are also stored without
        /// any event subscription.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        
        internal Galbenia.Windows.Controls.TextLabel Checker;
        
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        
        internal Galbenia.Windows.Controls.DropDownEdit FaPiaoType;
        
        internal Galbenia.Windows.Controls.NumberEdit Tax;
        
        /// <summary>
        /// BillAssistant and pmDropDown get no handlers. Each of the eight MenuItem fields below
        /// gets its own Click handler, and no two items share a method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        
        internal Galbenia.Windows.Controls.MenuItem ShowBalance;
        
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        
        /// <summary>
        /// FlowPanelParent and FlowPanel are stored panels; no events are wired on them.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        
        /// <summary>
        /// Btype has both Change and SelectorSelected wired. Denominated has only SelectorSelected,
        /// and it shares the doBtypeSelectorSelected method with Btype.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        /// <summary>
        /// Department gets no handler here, unlike Employee, whose Change runs doEtypeChange.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        
        internal Galbenia.Windows.Controls.TextEdit FaPiaoCode;
        
        /// <summary>
        /// Currency and ExchangeRate each have a separate Change handler: CurrencyChange and
        /// RateChange.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        
        /// <summary>
        /// Explain and Comment each pair a Change handler with a separate EnterPress handler, so
        /// editing the text and pressing Enter reach different methods.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// Atypeid1CanSelect and Atypeid2CanSelect are only stored; no selector events are
        /// subscribed for them.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid2CanSelect;
        
        internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
        
        /// <summary>
        /// Of the three totals, ChargeOffTotal has no handler. NChargeOffTotal runs
        /// ChangeChargeOffTotal and NCompleteTotal runs doNCompleteTotalChange.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
        
        /// <summary>
        /// jsstyle, pnlList and customPanel are stored without handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel jsstyle;
        
        internal Galbenia.Windows.Controls.VPanel pnlList;
        
        internal Galbenia.Windows.Controls.VPanel customPanel;
        
        /// <summary>
        /// Grid is typed as FXGrid from the CarpaClient.Controls namespace. Three of its own events
        /// and the events of its 28 columns are wired in InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        
        internal Galbenia.Windows.Controls.Button auditBill;
        
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        
        /// <summary>
        /// btnPrint gets no handler here. acReport is the control wired for reports, through its
        /// GetMasterData event.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction acReport;
        
        /// <summary>
        /// LoadBill, LoadAuditBill and LoadDraft each get their own Click method.
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadBill;
        
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        
        internal Galbenia.Windows.Controls.Button LoadDraft;
        
        /// <summary>
        /// VaildataDraft and VaildataSave both run doVaildata. Any difference in what the two
        /// buttons do has to come from that method's arguments or from other state.
        /// </summary>
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        
        internal Galbenia.Windows.Controls.Button VaildataSave;
        
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        
        internal Galbenia.Windows.Controls.Button btnQueryBill;
        
        /// <summary>
        /// btnClose has no Click handler attached here. The subscription tied to closing is the
        /// form's Closing event, wired to doFormClose.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        /// <summary>
        /// DebuggerNonUserCode makes debuggers that use Just My Code step over this method and not
        /// break inside it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // Each string is the only link between a field and its control, so it must match the
            // control's name exactly.
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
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
            this.isini = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.FaPiaoType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FaPiaoType");
            this.Tax = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
            this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.ShowBalance = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
            this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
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
            this.Atypeid1CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            this.Atypeid2CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid2CanSelect");
            this.AlertDay = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
            this.ChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
            this.NChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            this.NCompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
            this.jsstyle = base.GetControl<Galbenia.Windows.Controls.TextLabel>("jsstyle");
            this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // The two hotkeys live only in locals; this class keeps no reference to them once
            // InitializeAction returns.
            Galbenia.Windows.Controls.Hotkey _hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey _hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The grid columns are fetched into locals under these literal names. Every one of the
            // 28 receives at least one handler below and nothing else in this class refers to
            // them.
            Galbenia.Windows.Controls.XWSelectorColumn _卍Grid卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.TextColumn _卍Grid卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn6 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn7 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn8 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn9 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn10 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn11 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn12 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn13 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn14 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn15 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn16 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn17 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn17");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn18 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn18");
            Galbenia.Windows.Controls.XWDynamicColumn _卍Grid卍xWDynamicColumn1 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn19 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn19");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn20 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn20");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn21 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn21");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn22 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn22");
            Galbenia.Windows.Controls.XWNumberColumn _卍Grid卍xWNumberColumn23 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn23");
            Galbenia.Windows.Controls.DropDownColumn _卍Grid卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
            Galbenia.Windows.Controls.RowDeleteColumn _卍Grid卍rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.LoadBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadBill");
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnQueryBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // Every handler below is an instance method of this single action object. The explicit
            // cast runs before any subscription. If Action is of another type, it throws
            // InvalidCastException after all fields are assigned but before any event is wired.
            CarpaClient.Vch.ReceiptForBuyBillAction @this = ((CarpaClient.Vch.ReceiptForBuyBillAction)(this.Action));
            // Form-level events: Change goes to doFormChange and Loaded to DoLoad. Closing goes to
            // doFormClose, whose CancelEventArgs lets the handler set Cancel to keep the form
            // open.
            this.Change += new System.EventHandler(@this.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(@this.doFormClose);
            this.Loaded += new System.EventHandler(@this.DoLoad);
            // A Change on FaPiaoType runs doSetTax, which is a separate method from the two Tax
            // subscriptions that follow.
            this.FaPiaoType.Change += new System.EventHandler(@this.doSetTax);
            // doChangeBillTax is bound to Tax.Change as EventHandler and to Tax.EnterPress as
            // EventHandler<EnterPressEventArgs>, so it must accept both argument types.
            this.Tax.Change += new System.EventHandler(@this.doChangeBillTax);
            this.Tax.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(@this.doChangeBillTax);
            // Each menu item's Click is a separate event with one subscriber, so the order of
            // these lines has no effect on behaviour.
            this.ShowBalance.Click += new System.EventHandler(@this.doShowBalance);
            this.RedWord.Click += new System.EventHandler(@this.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(@this.dobtnBillLog);
            this.btnPrintRecord.Click += new System.EventHandler(@this.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(@this.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(@this.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(@this.doSendMessage);
            this.DeleteIsQtyZero.Click += new System.EventHandler(@this.DoDeleteIsQtyZero);
            // BillDate, BillCode, FaPiaoCode and AlertDay all route Change to doDataChange, so
            // that one method runs for an edit to any of the four.
            this.BillDate.Change += new System.EventHandler(@this.doDataChange);
            this.BillCode.Change += new System.EventHandler(@this.doDataChange);
            // Subsite's Change runs doStypeChange; the handler name does not follow the control
            // name, so search by handler when tracing this field.
            this.Subsite.Change += new System.EventHandler(@this.doStypeChange);
            this.Btype.Change += new System.EventHandler(@this.doBtypeChange);
            // The same doBtypeSelectorSelected method also receives Denominated's SelectorSelected
            // on the next line, so a selection in either control reaches it.
            this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(@this.doBtypeSelectorSelected);
            this.Denominated.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(@this.doBtypeSelectorSelected);
            this.Employee.Change += new System.EventHandler(@this.doEtypeChange);
            this.FaPiaoCode.Change += new System.EventHandler(@this.doDataChange);
            this.Currency.Change += new System.EventHandler(@this.CurrencyChange);
            this.ExchangeRate.Change += new System.EventHandler(@this.RateChange);
            this.Explain.Change += new System.EventHandler(@this.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(@this.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(@this.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(@this.doComEnterPress);
            this.AlertDay.Change += new System.EventHandler(@this.doDataChange);
            this.NChargeOffTotal.Change += new System.EventHandler(@this.ChangeChargeOffTotal);
            this.NCompleteTotal.Change += new System.EventHandler(@this.doNCompleteTotalChange);
            // The first hotkey runs doCtrlG and the second runs doAuditBill, which is a different
            // method from DoChechBill on the auditBill button.
            _hotkey1.Execute += new System.EventHandler(@this.doCtrlG);
            _hotkey2.Execute += new System.EventHandler(@this.doAuditBill);
            // Each of these grid-level events has one handler. RowDeleted on the grid and Click on
            // the delete column further down are separate subscriptions on separate objects.
            this.Grid.SelectionBeforeChanged += new System.EventHandler(@this.doSelectionBeforeChanged);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(@this.DoGridCellBeginEdit);
            this.Grid.RowDeleted += new System.EventHandler(@this.DoRowDeleted);
            // The selector column's Change runs doGridStockChange, and the text column's
            // DoubleClick runs selectUnit, the only double-click subscription in this form.
            _卍Grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doGridStockChange);
            _卍Grid卍textColumn1.DoubleClick += new System.EventHandler(@this.selectUnit);
            // The 23 number columns split three ways. Columns 1, 4, 6 to 11 and 19 have only a
            // Change handler. Columns 2, 3, 5, 12 to 14 and 20 have Change plus GetDisplayText.
            // Columns 15 to 18 and 21 to 23 have only GetDisplayText.
            _卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doMQtyChange);
            // doNoCostDisplayText is the GetDisplayText handler for 14 number columns, so changing
            // that one method changes every one of them at once.
            _卍Grid卍xWNumberColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doCurmSalePriceChange);
            _卍Grid卍xWNumberColumn3.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doNSaleTotalChange);
            // Every Change handler on the number columns is a different method; no two columns
            // share a Change handler.
            _卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doQtyChange);
            _卍Grid卍xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doNSalePriceChange);
            _卍Grid卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doUnitRateChange);
            _卍Grid卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doNQtyChange);
            _卍Grid卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doDiscountChange);
            _卍Grid卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doCurmDiscountPriceChange);
            _卍Grid卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doNTotalChange);
            _卍Grid卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doTaxChange);
            _卍Grid卍xWNumberColumn12.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doCurmTaxPriceChange);
            _卍Grid卍xWNumberColumn13.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doNTaxMoneyChange);
            _卍Grid卍xWNumberColumn14.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doNTaxTotalChange);
            // Columns 15 to 18 get only the shared display-text handler and no Change handler.
            _卍Grid卍xWNumberColumn15.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn16.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn17.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn18.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            // The dynamic column's BeforeNotifyConfig uses the NotifyConfigEventHandler delegate,
            // not EventHandler, so SaleBillAction_BeforeNotifyConfig has to match that delegate's
            // signature. Despite its prefix, it is bound on the same ReceiptForBuyBillAction
            // instance as the rest.
            _卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(@this.SaleBillAction_BeforeNotifyConfig);
            // Columns 19 and 20 each have their own Change handler, and column 20 also takes the
            // shared display-text handler.
            _卍Grid卍xWNumberColumn19.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doCompleteQtyChange);
            _卍Grid卍xWNumberColumn20.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.doCompleteTotalChange);
            _卍Grid卍xWNumberColumn20.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            // Columns 21 to 23 end the number columns with display-text handling only.
            _卍Grid卍xWNumberColumn21.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn22.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            _卍Grid卍xWNumberColumn23.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(@this.doNoCostDisplayText);
            // The drop-down column's Change runs StateChange with ColumnChangeEventArgs, like the
            // number columns.
            _卍Grid卍dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@this.StateChange);
            // The delete column's Click carries RowDeleteColumnClickEventArgs to onRowDelete. This
            // is separate from the grid's RowDeleted event, which DoRowDeleted handles.
            _卍Grid卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(@this.onRowDelete);
            // auditBill and auditBillProcess go to two different methods, DoChechBill and
            // DoChechBillProcess.
            this.auditBill.Click += new System.EventHandler(@this.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(@this.DoChechBillProcess);
            // acReport's GetMasterData event runs doGetReportMasterData with
            // ReportGetMasterDataEventArgs; no other report event is wired.
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(@this.doGetReportMasterData);
            // Each load button has a distinct handler, unlike the two Vaildata buttons below.
            this.LoadBill.Click += new System.EventHandler(@this.doLoadBill);
            this.LoadAuditBill.Click += new System.EventHandler(@this.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(@this.doLoadDraft);
            // Both Vaildata buttons subscribe the same method, so a click on either runs
            // doVaildata once.
            this.VaildataDraft.Click += new System.EventHandler(@this.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(@this.doVaildata);
            // btnQueryAtype runs doQueryAuditAtype and btnQueryBill runs doQueryBill. These are
            // the last subscriptions, and nothing follows them in InitializeAction.
            this.btnQueryAtype.Click += new System.EventHandler(@this.doQueryAuditAtype);
            this.btnQueryBill.Click += new System.EventHandler(@this.doQueryBill);
        }
    }
}
