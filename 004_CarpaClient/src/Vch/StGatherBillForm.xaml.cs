/*
 * Builds a bill-entry form that holds no logic of its own: InitializeAction looks up each named
 * control with base.GetControl, casts it to its expected type, and keeps most of them in internal
 * fields and a few only in locals. It then casts the form's Action to StGatherBillAction and
 * subscribes that object's handlers to events on the form, its header editors, menu items, grid
 * and grid columns, report actions and buttons. All behaviour on change, click, load or close
 * therefore runs in the action's handlers. The lookups must finish before any subscription,
 * because every += dereferences a control fetched earlier in the same method.
 */
namespace CarpaClient.Vch
{
    using System;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    /// <summary>
    /// Form subclass whose fields are plain references to controls built from the form's layout;
    /// each one stays null until InitializeAction assigns it, so nothing should read them before
    /// that method has run.
    /// </summary>
    public class StGatherBillForm : Form
    {
        /// <summary>
        /// Being internal, these fields can be read by any code in the same assembly, not only by
        /// this class; the field name matches the string key passed to GetControl for it.
        /// </summary>
        internal Label lblTitle;
        /// <summary>
        /// Hidden fields have no events wired below; only the references are kept, so any code that
        /// reads or writes them does so directly through these fields.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField VipCardNo;
        internal HiddenField VipCardKl;
        internal HiddenField GridType;
        internal HiddenField PriceTrack;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField MultAtype;
        internal HiddenField isini;
        /// <summary>
        /// Text labels receive no handlers in InitializeAction; only their references are stored.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        internal Label VipCardNote;
        /// <summary>
        /// Tax and Discount are the only header editors in this group with Change handlers
        /// (doChangeBillTax and doChangeBillDiscount).
        /// </summary>
        internal NumberEdit Tax;
        internal NumberEdit Discount;
        internal DropDownEdit PriceType;
        /// <summary>
        /// The menu button and popup menu themselves get no handlers; each menu item below gets
        /// exactly one Click handler.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem StockPriceInfo;
        internal MenuItem PriceAdjust;
        internal MenuItem ShowBalance;
        internal MenuItem ShowHeadDetail;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnImport;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem DeleteIsQtyZero;
        /// <summary>
        /// Panels are looked up and stored but never subscribed to anything here.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        /// <summary>
        /// Header editors from here to IfInvoice; most are wired to Change, and some to
        /// SelectorSelected or EnterPress as well.
        /// </summary>
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        internal DateLimitEdit AlertDay;
        internal NumberEdit CompleteTotal;
        internal NumberEdit InvoiceMoney;
        internal NumberEdit NCompleteTotal;
        internal NumberEdit NInvoiceMoney;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal NumberEdit ChargeOffTotal;
        internal NumberEdit NChargeOffTotal;
        internal XWSelectorEdit Atypeid1CanSelect;
        internal TextEdit entryCode;
        internal CheckBox IfInvoice;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// The grid gets six event subscriptions of its own, and its columns are looked up
        /// separately as locals and wired one by one.
        /// </summary>
        internal FXGrid Grid;
        /// <summary>
        /// SerialPanel and SerialPanelRun are stored without handlers.
        /// </summary>
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        internal Button MultAtypeSelect;
        internal XWSelectorEdit Atype;
        internal NumberEdit TotalInmoney;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        internal Button auditBillProcess;
        /// <summary>
        /// Two print buttons and two report actions: acReport is kept in a field, while the second
        /// report action is only a local inside InitializeAction.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        internal DropDownEdit SerialPrintNum;
        /// <summary>
        /// Buttons from LoadSendBill to Import each get one Click handler; btnClose has none
        /// attached here.
        /// </summary>
        internal Button LoadSendBill;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        internal Button btnQueryBill;
        internal CloseButton btnClose;
        internal Button Import;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method by default, so breakpoints
        /// belong in the action's handlers rather than here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // A direct cast throws InvalidCastException if the control stored under the key has
            // another type. If GetControl returned null, the cast would yield null and the failure
            // would come later, as a NullReferenceException at that control's subscription.
            this.lblTitle = (Label)base.GetControl("lblTitle");
            this.BillType = (HiddenField)base.GetControl("BillType");
            this.DefaultQty = (HiddenField)base.GetControl("DefaultQty");
            this.BillNumberId = (HiddenField)base.GetControl("BillNumberId");
            this.CheckIndex = (HiddenField)base.GetControl("CheckIndex");
            this.hdnGridReadOnly = (HiddenField)base.GetControl("hdnGridReadOnly");
            this.hdnMngSerial = (HiddenField)base.GetControl("hdnMngSerial");
            this.VipCardNo = (HiddenField)base.GetControl("VipCardNo");
            this.VipCardKl = (HiddenField)base.GetControl("VipCardKl");
            this.GridType = (HiddenField)base.GetControl("GridType");
            this.PriceTrack = (HiddenField)base.GetControl("PriceTrack");
            this.DoubleUnit = (HiddenField)base.GetControl("DoubleUnit");
            this.Costing = (HiddenField)base.GetControl("Costing");
            this.IfMultiCode = (HiddenField)base.GetControl("IfMultiCode");
            this.PrintOrder = (HiddenField)base.GetControl("PrintOrder");
            this.PrintDraft = (HiddenField)base.GetControl("PrintDraft");
            this.UserConfig = (HiddenField)base.GetControl("UserConfig");
            this.MultAtype = (HiddenField)base.GetControl("MultAtype");
            this.isini = (HiddenField)base.GetControl("isini");
            // Kept as a local because it is only needed for the Execute subscription to
            // doGridFocus further down.
            Hotkey __hotkey1 = (Hotkey)base.GetControl("__hotkey1");
            this.Checke = (TextLabel)base.GetControl("Checke");
            this.UpdateE = (TextLabel)base.GetControl("UpdateE");
            this.Checker = (TextLabel)base.GetControl("Checker");
            this.Tallyer = (TextLabel)base.GetControl("Tallyer");
            this.VipCardNote = (Label)base.GetControl("VipCardNote");
            this.Tax = (NumberEdit)base.GetControl("Tax");
            this.Discount = (NumberEdit)base.GetControl("Discount");
            this.PriceType = (DropDownEdit)base.GetControl("PriceType");
            this.BillAssistant = (XWMenuButton)base.GetControl("BillAssistant");
            this.pmDropDown = (PopupMenu)base.GetControl("pmDropDown");
            this.StockPriceInfo = (MenuItem)base.GetControl("StockPriceInfo");
            this.PriceAdjust = (MenuItem)base.GetControl("PriceAdjust");
            this.ShowBalance = (MenuItem)base.GetControl("ShowBalance");
            this.ShowHeadDetail = (MenuItem)base.GetControl("ShowHeadDetail");
            this.modifyBill = (MenuItem)base.GetControl("modifyBill");
            this.RedWord = (MenuItem)base.GetControl("RedWord");
            this.btnBillLog = (MenuItem)base.GetControl("btnBillLog");
            this.btnUpFile = (MenuItem)base.GetControl("btnUpFile");
            this.btnPrintRecord = (MenuItem)base.GetControl("btnPrintRecord");
            this.btnAddPrintCount = (MenuItem)base.GetControl("btnAddPrintCount");
            this.btnImport = (MenuItem)base.GetControl("btnImport");
            this.btnBillCustom = (MenuItem)base.GetControl("btnBillCustom");
            this.btnSendMessage = (MenuItem)base.GetControl("btnSendMessage");
            this.DeleteIsQtyZero = (MenuItem)base.GetControl("DeleteIsQtyZero");
            this.FlowPanelParent = (VPanel)base.GetControl("FlowPanelParent");
            this.FlowPanel = (FlowPanel)base.GetControl("FlowPanel");
            this.BillDate = (DateEdit)base.GetControl("BillDate");
            this.BillCode = (TextEdit)base.GetControl("BillCode");
            this.Subsite = (XWSelectorEdit)base.GetControl("Subsite");
            this.Btype = (XWSelectorEdit)base.GetControl("Btype");
            this.Denominated = (XWSelectorEdit)base.GetControl("Denominated");
            this.Employee = (XWSelectorEdit)base.GetControl("Employee");
            this.Department = (XWSelectorEdit)base.GetControl("Department");
            this.Currency = (DropDownEdit)base.GetControl("Currency");
            this.ExchangeRate = (NumberEdit)base.GetControl("ExchangeRate");
            this.AlertDay = (DateLimitEdit)base.GetControl("AlertDay");
            this.CompleteTotal = (NumberEdit)base.GetControl("CompleteTotal");
            this.InvoiceMoney = (NumberEdit)base.GetControl("InvoiceMoney");
            this.NCompleteTotal = (NumberEdit)base.GetControl("NCompleteTotal");
            this.NInvoiceMoney = (NumberEdit)base.GetControl("NInvoiceMoney");
            this.Explain = (XWSelectorEdit)base.GetControl("Explain");
            this.Comment = (XWSelectorEdit)base.GetControl("Comment");
            this.ChargeOffTotal = (NumberEdit)base.GetControl("ChargeOffTotal");
            this.NChargeOffTotal = (NumberEdit)base.GetControl("NChargeOffTotal");
            this.Atypeid1CanSelect = (XWSelectorEdit)base.GetControl("Atypeid1CanSelect");
            this.entryCode = (TextEdit)base.GetControl("entryCode");
            this.IfInvoice = (CheckBox)base.GetControl("IfInvoice");
            this.pnlList = (VPanel)base.GetControl("pnlList");
            this.customPanel = (VPanel)base.GetControl("customPanel");
            // Second hotkey, also held only locally; its Execute event is wired to doCtrlShiftF2.
            Hotkey __hotkey2 = (Hotkey)base.GetControl("__hotkey2");
            this.Grid = (FXGrid)base.GetControl("Grid");
            // Grid columns are fetched by their full string keys and held only as locals. The
            // local names leave out a letter that appears in the keys, but only the key string
            // matters to GetControl, so a renamed key in the layout must be matched here.
            XWSelectorColumn __卍Grid卍wSelectorColumn1 = (XWSelectorColumn)base.GetControl("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn __卍Grid卍wSelectorColumn2 = (XWSelectorColumn)base.GetControl("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn __卍Grid卍wSelectorColumn3 = (XWSelectorColumn)base.GetControl("__卍Grid卍xWSelectorColumn3");
            TextColumn __卍Grid卍textColumn1 = (TextColumn)base.GetControl("__卍Grid卍textColumn1");
            // Number columns 1 to 21 are each wired below, some to Change, some to GetDisplayText,
            // some to both.
            XWNumberColumn __卍Grid卍wNumberColumn1 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn1");
            XWNumberColumn __卍Grid卍wNumberColumn2 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn2");
            XWNumberColumn __卍Grid卍wNumberColumn3 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn3");
            XWNumberColumn __卍Grid卍wNumberColumn4 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn4");
            XWNumberColumn __卍Grid卍wNumberColumn5 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn5");
            XWNumberColumn __卍Grid卍wNumberColumn6 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn6");
            XWNumberColumn __卍Grid卍wNumberColumn7 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn7");
            XWNumberColumn __卍Grid卍wNumberColumn8 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn8");
            XWNumberColumn __卍Grid卍wNumberColumn9 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn9");
            XWNumberColumn __卍Grid卍wNumberColumn10 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn10");
            XWNumberColumn __卍Grid卍wNumberColumn11 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn11");
            XWNumberColumn __卍Grid卍wNumberColumn12 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn12");
            XWNumberColumn __卍Grid卍wNumberColumn13 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn13");
            XWNumberColumn __卍Grid卍wNumberColumn14 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn14");
            XWNumberColumn __卍Grid卍wNumberColumn15 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn15");
            XWNumberColumn __卍Grid卍wNumberColumn16 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn16");
            XWNumberColumn __卍Grid卍wNumberColumn17 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn17");
            XWNumberColumn __卍Grid卍wNumberColumn18 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn18");
            XWNumberColumn __卍Grid卍wNumberColumn19 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn19");
            XWNumberColumn __卍Grid卍wNumberColumn20 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn20");
            XWNumberColumn __卍Grid卍wNumberColumn21 = (XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn21");
            // Dynamic column used only for its BeforeNotifyConfig event.
            XWDynamicColumn __卍Grid卍wDynamicColumn1 = (XWDynamicColumn)base.GetControl("__卍Grid卍xWDynamicColumn1");
            this.SerialPanel = (ExpandablePageControl)base.GetControl("SerialPanel");
            this.SerialPanelRun = (Run)base.GetControl("SerialPanelRun");
            this.MultAtypeSelect = (Button)base.GetControl("MultAtypeSelect");
            this.Atype = (XWSelectorEdit)base.GetControl("Atype");
            this.TotalInmoney = (NumberEdit)base.GetControl("TotalInmoney");
            this.UserCodeOrFullName = (DropDownEdit)base.GetControl("UserCodeOrFullName");
            this.QueryFilter = (TextEdit)base.GetControl("QueryFilter");
            this.QueryPtype = (Button)base.GetControl("QueryPtype");
            this.auditBill = (Button)base.GetControl("auditBill");
            this.auditBillProcess = (Button)base.GetControl("auditBillProcess");
            this.btnPrint = (XWPrintButton)base.GetControl("btnPrint");
            this.acReport = (ReportAction)base.GetControl("acReport");
            this.SerialPrint = (XWPrintButton)base.GetControl("SerialPrint");
            // Separate report action held as a local; it feeds the serial print path through its
            // own pair of handlers.
            ReportAction __reportAction1 = (ReportAction)base.GetControl("__reportAction1");
            this.SerialPrintNum = (DropDownEdit)base.GetControl("SerialPrintNum");
            this.LoadSendBill = (Button)base.GetControl("LoadSendBill");
            this.LoadAuditBill = (Button)base.GetControl("LoadAuditBill");
            this.LoadDraft = (Button)base.GetControl("LoadDraft");
            this.VaildataDraft = (Button)base.GetControl("VaildataDraft");
            this.VaildataSave = (Button)base.GetControl("VaildataSave");
            this.btnQueryAtype = (Button)base.GetControl("btnQueryAtype");
            this.btnQueryBill = (Button)base.GetControl("btnQueryBill");
            this.btnClose = (CloseButton)base.GetControl("btnClose");
            this.Import = (Button)base.GetControl("Import");
            // The cast throws InvalidCastException if the form's Action is not an
            // StGatherBillAction. Because it comes after every lookup and before any +=, such a
            // failure leaves all controls fetched but no handler attached.
            StGatherBillAction __toAction = (StGatherBillAction)Action;
            // Form-level Change goes to doFormChange, which is separate from the doDataChange
            // handler shared by several individual controls.
            this.Change += new EventHandler(__toAction.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose can set Cancel to true and keep the
            // form open.
            this.Closing += new EventHandler<global::System.ComponentModel.CancelEventArgs>(__toAction.doFormClose);
            this.Loaded += new EventHandler(__toAction.OnLoaded);
            // Uses the local hotkey fetched earlier; it is the only reference this method keeps to
            // it.
            __hotkey1.Execute += new EventHandler(__toAction.doGridFocus);
            this.Tax.Change += new EventHandler(__toAction.doChangeBillTax);
            this.Discount.Change += new EventHandler(__toAction.doChangeBillDiscount);
            // Each menu item maps to its own handler; none of these handlers is shared with
            // another menu item.
            this.StockPriceInfo.Click += new EventHandler(__toAction.doPmPriceInfo);
            this.PriceAdjust.Click += new EventHandler(__toAction.doPriceAdjust);
            this.ShowBalance.Click += new EventHandler(__toAction.doShowBalance);
            this.ShowHeadDetail.Click += new EventHandler(__toAction.doShowHeadDetail);
            this.modifyBill.Click += new EventHandler(__toAction.doModiBill);
            this.RedWord.Click += new EventHandler(__toAction.doRedWord);
            this.btnBillLog.Click += new EventHandler(__toAction.dobtnBillLog);
            this.btnUpFile.Click += new EventHandler(__toAction.DoUpFile);
            this.btnPrintRecord.Click += new EventHandler(__toAction.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(__toAction.doAddPrintCount);
            this.btnImport.Click += new EventHandler(__toAction.doImport);
            this.btnBillCustom.Click += new EventHandler(__toAction.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(__toAction.doSendMessage);
            this.DeleteIsQtyZero.Click += new EventHandler(__toAction.DoDeleteIsQtyZero);
            // doDataChange is shared by BillDate, BillCode, Department, Grid.Change and
            // TotalInmoney, so a change to that handler affects all five sources.
            this.BillDate.Change += new EventHandler(__toAction.doDataChange);
            this.BillCode.Change += new EventHandler(__toAction.doDataChange);
            this.Subsite.Change += new EventHandler(__toAction.doStypeChange);
            // Btype and Denominated both route Change to doBtypeChange, so that handler cannot
            // rely on which of the two raised it unless it inspects the sender.
            this.Btype.Change += new EventHandler(__toAction.doBtypeChange);
            // SelectorSelected is subscribed separately from Change, so picking an entry from the
            // selector can raise both doBtypeSelectorSelected and doBtypeChange.
            this.Btype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(__toAction.doBtypeSelectorSelected);
            this.Denominated.Change += new EventHandler(__toAction.doBtypeChange);
            this.Employee.Change += new EventHandler(__toAction.doEtypeChange);
            this.Department.Change += new EventHandler(__toAction.doDataChange);
            // Currency and ExchangeRate have their own handlers (CurrencyChange and RateChange),
            // apart from the generic doDataChange.
            this.Currency.Change += new EventHandler(__toAction.CurrencyChange);
            this.ExchangeRate.Change += new EventHandler(__toAction.RateChange);
            // Only the N-prefixed totals get Change handlers here; CompleteTotal and InvoiceMoney
            // are stored without any.
            this.NCompleteTotal.Change += new EventHandler(__toAction.doNCompleteTotalChange);
            this.NInvoiceMoney.Change += new EventHandler(__toAction.doNInvoiceMoneyChange);
            // Explain and Comment each take two handlers, one for Change and one for EnterPress,
            // so pressing Enter and editing the value are handled on separate paths.
            this.Explain.Change += new EventHandler(__toAction.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(__toAction.doExpEnterPress);
            this.Comment.Change += new EventHandler(__toAction.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(__toAction.doComEnterPress);
            // ChargeOffTotal has no handler; only NChargeOffTotal is wired.
            this.NChargeOffTotal.Change += new EventHandler(__toAction.ChangeChargeOffTotal);
            // entryCode reacts only to Enter through DoEntryCodeEnter, not to Change.
            this.entryCode.EnterPress += new EventHandler<EnterPressEventArgs>(__toAction.DoEntryCodeEnter);
            __hotkey2.Execute += new EventHandler(__toAction.doCtrlShiftF2);
            // Grid row lifecycle: NewRecord, CellBeginEdit, RowDoubleClick to doDisplayRowSerial,
            // SelectionBeforeChanged, Change to the shared doDataChange, and SelectionChanged to
            // doLoadSerial.
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(__toAction.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(__toAction.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new EventHandler(__toAction.doDisplayRowSerial);
            // SelectionBeforeChanged is subscribed alongside SelectionChanged, so
            // doSelectionBeforeChanged and doLoadSerial form a before/after pair around each
            // change of the selected row.
            this.Grid.SelectionBeforeChanged += new EventHandler(__toAction.doSelectionBeforeChanged);
            this.Grid.Change += new EventHandler(__toAction.doDataChange);
            this.Grid.SelectionChanged += new EventHandler(__toAction.doLoadSerial);
            // ShortcutPress and DoubleClick on the first selector column both go to
            // doViewOutSerial; the two event argument types differ, so that name refers to two
            // overloads or one handler with a common argument base.
            __卍Grid卍wSelectorColumn1.ShortcutPress += new EventHandler<SelectorShortcutPressEventArgs>(__toAction.doViewOutSerial);
            // GetDisplayText on this column uses doGetSNDisplayText, not the doNoCostDisplayText
            // shared by the number columns.
            __卍Grid卍wSelectorColumn1.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doGetSNDisplayText);
            __卍Grid卍wSelectorColumn1.DoubleClick += new EventHandler<SelectorDoubleClickEventArgs>(__toAction.doViewOutSerial);
            // Selector columns 2 and 3 share doPtypeChange, so any difference between them must be
            // worked out from the event arguments.
            __卍Grid卍wSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doPtypeChange);
            __卍Grid卍wSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doPtypeChange);
            // The text column has no Change handler, only DoubleClick to selectUnit.
            __卍Grid卍textColumn1.DoubleClick += new EventHandler(__toAction.selectUnit);
            // Number column 1 has both DoubleClick (doQtyDblClick) and Change (doMQtyChange).
            __卍Grid卍wNumberColumn1.DoubleClick += new EventHandler(__toAction.doQtyDblClick);
            __卍Grid卍wNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doMQtyChange);
            // doNoCostDisplayText is attached to 12 number columns: 2, 3, 5, 12, 13, 15, 16, 17,
            // 18, 19, 20 and 21. A change to it alters the displayed text of all of them.
            __卍Grid卍wNumberColumn2.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            __卍Grid卍wNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doCurmSalePriceChange);
            __卍Grid卍wNumberColumn3.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            __卍Grid卍wNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doNSaleTotalChange);
            // Columns 4, 6, 7, 8, 9, 10, 11 and 14 get only a Change handler, each a different
            // one, so their displayed text uses no handler from this method.
            __卍Grid卍wNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doQtyChange);
            __卍Grid卍wNumberColumn5.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            __卍Grid卍wNumberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doNSalePriceChange);
            __卍Grid卍wNumberColumn6.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doUnitRateChange);
            __卍Grid卍wNumberColumn7.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doNQtyChange);
            __卍Grid卍wNumberColumn8.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doDiscountChange);
            __卍Grid卍wNumberColumn9.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doCompleteQtyChange);
            __卍Grid卍wNumberColumn10.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doGridNInvoiceMoneyChange);
            __卍Grid卍wNumberColumn11.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doInvoiceQtyChange);
            __卍Grid卍wNumberColumn12.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            __卍Grid卍wNumberColumn12.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doCurmDiscountPriceChange);
            __卍Grid卍wNumberColumn13.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            __卍Grid卍wNumberColumn13.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doNTotalChange);
            __卍Grid卍wNumberColumn14.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doTaxChange);
            __卍Grid卍wNumberColumn15.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            __卍Grid卍wNumberColumn15.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doCurmTaxPriceChange);
            __卍Grid卍wNumberColumn16.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            __卍Grid卍wNumberColumn16.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doNTaxMoneyChange);
            __卍Grid卍wNumberColumn17.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            __卍Grid卍wNumberColumn17.Change += new EventHandler<ColumnChangeEventArgs>(__toAction.doNTaxTotalChange);
            __卍Grid卍wNumberColumn18.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            // Columns 18 to 21 get only GetDisplayText and no Change handler, so edits to them
            // reach no column-specific handler here.
            __卍Grid卍wNumberColumn19.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            __卍Grid卍wNumberColumn20.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            __卍Grid卍wNumberColumn21.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(__toAction.doNoCostDisplayText);
            // The dynamic column uses NotifyConfigEventHandler instead of EventHandler<T>; it is
            // the only column wired to SaleBillAction_BeforeNotifyConfig.
            __卍Grid卍wDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(__toAction.SaleBillAction_BeforeNotifyConfig);
            // MultAtypeSelect opens the multi-account path through doMultAtypeSelect; Atype's own
            // Change goes to doAtypeChange.
            this.MultAtypeSelect.Click += new EventHandler(__toAction.doMultAtypeSelect);
            this.Atype.Change += new EventHandler(__toAction.doAtypeChange);
            this.TotalInmoney.Change += new EventHandler(__toAction.doDataChange);
            // Enter in QueryFilter and a click on QueryPtype run the same doMultQueryPtype, so
            // both ways start one query; the handler gets EnterPressEventArgs in one case and
            // plain EventArgs in the other.
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(__toAction.doMultQueryPtype);
            this.QueryPtype.Click += new EventHandler(__toAction.doMultQueryPtype);
            // The two audit buttons have separate handlers, DoChechBill and DoChechBillProcess.
            this.auditBill.Click += new EventHandler(__toAction.DoChechBill);
            this.auditBillProcess.Click += new EventHandler(__toAction.DoChechBillProcess);
            // acReport gets InitDetailList and GetMasterData for the main print; the local report
            // action below gets a separate serial pair, so the two prints take data from different
            // handlers.
            this.acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(__toAction.doInitReportDetailList);
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(__toAction.doGetReportMasterData);
            // Wired through the local reference, since this report action has no field.
            __reportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(__toAction.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(__toAction.doInitSerialReportDetailList);
            // Three load buttons, each with its own handler.
            this.LoadSendBill.Click += new EventHandler(__toAction.doOldBill);
            this.LoadAuditBill.Click += new EventHandler(__toAction.doLoadAuditBill);
            this.LoadDraft.Click += new EventHandler(__toAction.doLoadDraft);
            // VaildataDraft and VaildataSave share doVaildata, so the only thing that separates
            // draft from save there is the sender argument.
            this.VaildataDraft.Click += new EventHandler(__toAction.doVaildata);
            this.VaildataSave.Click += new EventHandler(__toAction.doVaildata);
            // The two query buttons have distinct handlers; Import's Click goes to ImportData,
            // apart from the btnImport menu item's doImport.
            this.btnQueryAtype.Click += new EventHandler(__toAction.doQueryAuditAtype);
            this.btnQueryBill.Click += new EventHandler(__toAction.doQueryBill);
            this.Import.Click += new EventHandler(__toAction.ImportData);
        }

        /// <summary>
        /// Parameterless constructor with an empty body; every field stays null until
        /// InitializeAction runs.
        /// </summary>
        public StGatherBillForm()
        {
        }
    }
}
