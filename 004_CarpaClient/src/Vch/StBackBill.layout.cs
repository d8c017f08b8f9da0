/*
 * Connects the StBackBillForm's named controls to the handler methods of a StBackBillAction.
 * InitializeAction first fills each typed field, plus a few locals, by looking controls up by
 * name. It then casts the form's Action to StBackBillAction and subscribes that object's methods
 * to form, hotkey, menu, header-edit, grid, column, button and report events. This file holds no
 * bill logic. Every reaction to user input runs in the action, which reaches the controls through
 * these internal fields. All lookups come before any subscription because each += dereferences a
 * control that was just fetched.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Button = Galbenia.Windows.Controls.Button;
using CarpaClient.Controls;
using CarpaClient.Utils;
using System.Windows.Browser;
using System.ComponentModel;
using Carpa.Silverlight;

namespace CarpaClient.Vch
{
    /// <summary>
    /// There is one internal field for each control the action has to reach from outside this
    /// class. Each field stays null until InitializeAction has run, so nothing may read them before
    /// that call. Hotkeys, grid columns and one report action are fetched into locals instead of
    /// fields, so the action cannot reach them through this form's members.
    /// </summary>
    public class StBackBillForm : Form
    {
        /// <summary>
        /// None of the hidden fields gets an event handler in this file. Whatever they hold is read
        /// or written by the action, not by the form itself.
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
        /// These four labels keep the names Checke, UpdateE, Checker and Tallyer as they stand.
        /// Like the hidden fields, they are only looked up here and get no handlers.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        /// <summary>
        /// Tax and Discount are bill-level edits wired to doChangeBillTax and doChangeBillDiscount.
        /// Those handlers are separate from the per-row tax and discount columns of the grid.
        /// </summary>
        internal NumberEdit Tax;
        internal NumberEdit Discount;
        internal DropDownEdit PriceType;
        /// <summary>
        /// BillAssistant and pmDropDown are fetched but not subscribed. The Click handlers sit on
        /// the menu items that follow.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem StockPriceInfo;
        internal MenuItem ImportBill;
        internal MenuItem PriceAdjust;
        internal MenuItem ShowHeadDetail;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem DeleteIsQtyZero;
        /// <summary>
        /// FlowPanelParent and FlowPanel are only looked up. The header edits after them are the
        /// ones that get Change handlers.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        /// <summary>
        /// One selector can feed two handlers. Btype raises both Change and SelectorSelected, and
        /// Explain and Comment raise Change and also EnterPress through TextEditBase.
        /// </summary>
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Stock;
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal TextEdit entryCode;
        internal DateLimitEdit warehouseoutday;
        internal TextEdit linkAddr;
        internal TextEdit linkMan;
        internal TextEdit linkTel;
        internal CheckBox IsNeedTransport;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// Events on the grid as a whole and events on each of its columns are attached separately
        /// near the end of InitializeAction.
        /// </summary>
        internal FXGrid Grid;
        /// <summary>
        /// SerialPanel and SerialPanelRun get no event subscriptions here, so any change to them is
        /// made from the action.
        /// </summary>
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        /// <summary>
        /// Pressing Enter in QueryFilter and clicking QueryPtype both call doMultQueryPtype. One
        /// method can serve both delegate types only because its second parameter accepts a plain
        /// EventArgs, which lets C# convert the same method group to
        /// EventHandler&lt;EnterPressEventArgs&gt; as well as EventHandler.
        /// </summary>
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        internal Button auditBillProcess;
        /// <summary>
        /// btnPrint and SerialPrint get no handlers in this file. The report callbacks are attached
        /// to acReport and to a second report action that is kept only as a local.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        internal DropDownEdit SerialPrintNum; 
        internal Button LoadSendBill;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        /// <summary>
        /// VaildataDraft and VaildataSave keep their names as spelled, and both clicks go to the
        /// same doVaildata handler. Any difference between draft and save behaviour can only come
        /// from the sender argument.
        /// </summary>
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        internal Button btnQueryBill;
        internal CloseButton btnClose;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method, so breakpoints for tracing
        /// behaviour belong in the StBackBillAction handlers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each GetControl call looks a control up by its name string and types it. The string
            // must match the control's name exactly. For controls that are subscribed later, a
            // lookup that yields null makes the matching += throw NullReferenceException, and
            // every handler after that point stays unattached.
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
            this.UserConfig = GetControl<HiddenField>("UserConfig");
            // The three hotkeys are kept as locals only long enough to attach their Execute
            // handlers. __hotkey1 goes to doGridFocus, __hotkey2 to doCtrlShiftF2 and __hotkey3 to
            // doSelectGoodsNumber.
            var __hotkey1 = GetControl<Hotkey>("__hotkey1");
            Checke = GetControl<TextLabel>("Checke");
            UpdateE = GetControl<TextLabel>("UpdateE");
            Checker = GetControl<TextLabel>("Checker");
            Tallyer = GetControl<TextLabel>("Tallyer");
            Tax = GetControl<NumberEdit>("Tax");
            Discount = GetControl<NumberEdit>("Discount");
            PriceType = GetControl<DropDownEdit>("PriceType");
            BillAssistant = GetControl<XWMenuButton>("BillAssistant");
            pmDropDown = GetControl<PopupMenu>("pmDropDown");
            StockPriceInfo = GetControl<MenuItem>("StockPriceInfo");
            ImportBill = GetControl<MenuItem>("ImportBill");
            PriceAdjust = GetControl<MenuItem>("PriceAdjust");
            ShowHeadDetail = GetControl<MenuItem>("ShowHeadDetail");
            modifyBill = GetControl<MenuItem>("modifyBill");
            RedWord = GetControl<MenuItem>("RedWord");
            btnBillLog = GetControl<MenuItem>("btnBillLog");
            btnUpFile = GetControl<MenuItem>("btnUpFile");
            btnPrintRecord = GetControl<MenuItem>("btnPrintRecord");
            btnAddPrintCount = GetControl<MenuItem>("btnAddPrintCount");
            btnBillCustom = GetControl<MenuItem>("btnBillCustom");
            btnSendMessage = GetControl<MenuItem>("btnSendMessage");
            DeleteIsQtyZero = GetControl<MenuItem>("DeleteIsQtyZero");
            FlowPanelParent = GetControl<VPanel>("FlowPanelParent");
            FlowPanel = GetControl<FlowPanel>("FlowPanel");
            BillDate = GetControl<DateEdit>("BillDate");
            BillCode = GetControl<TextEdit>("BillCode");
            Subsite = GetControl<XWSelectorEdit>("Subsite");
            Btype = GetControl<XWSelectorEdit>("Btype");
            Denominated = GetControl<XWSelectorEdit>("Denominated");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Department = GetControl<XWSelectorEdit>("Department");
            this.Stock = GetControl<XWSelectorEdit>("Stock");
            Currency = GetControl<DropDownEdit>("Currency");
            ExchangeRate = GetControl<NumberEdit>("ExchangeRate");
            Explain = GetControl<XWSelectorEdit>("Explain");
            Comment = GetControl<XWSelectorEdit>("Comment");
            entryCode = GetControl<TextEdit>("entryCode");
            warehouseoutday = GetControl<DateLimitEdit>("warehouseoutday");
            linkAddr = GetControl<TextEdit>("linkAddr");
            linkMan = GetControl<TextEdit>("linkMan");
            linkTel = GetControl<TextEdit>("linkTel");
            IsNeedTransport = GetControl<CheckBox>("IsNeedTransport");
            pnlList = GetControl<VPanel>("pnlList");
            customPanel = GetControl<VPanel>("customPanel");
            var __hotkey2 = GetControl<Hotkey>("__hotkey2");
            var __hotkey3 = GetControl<Hotkey>("__hotkey3");
            Grid = GetControl<FXGrid>("Grid");
            // The grid columns are fetched by numbered names: five selector columns, two text
            // columns, eighteen number columns and one dynamic column. The number in each name is
            // the only thing tying a local to its handlers below, so renaming a column means
            // changing both the name string and the wiring. Selector column 1 sends both
            // ShortcutPress and DoubleClick to doViewOutSerial and supplies its cell text through
            // doGetSNDisplayText. Column 2 goes to doGridStockChange, columns 3 and 4 share
            // doPtypeChange, and column 5 goes to doItemChangeForOnlyCargo.
            var __卍Grid卍xWSelectorColumn1 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            var __卍Grid卍xWSelectorColumn2 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            var __卍Grid卍xWSelectorColumn3 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            var __卍Grid卍xWSelectorColumn4 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            var __卍Grid卍xWSelectorColumn5 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            // Both text columns react only to DoubleClick: textColumn1 calls doChangeUnit and
            // textColumn2 calls selectUnit.
            var __卍Grid卍textColumn1 = GetControl<TextColumn>("__卍Grid卍textColumn1");
            var __卍Grid卍textColumn2 = GetControl<TextColumn>("__卍Grid卍textColumn2");
            // Twelve number columns route GetDisplayText to the single handler
            // doNoCostDisplayText: 2, 3, 5, 9, 10 and 12 through 18. That handler must tell which
            // column asked from its sender or event args. Columns 15 to 18 get only that display
            // hook and no Change handler. Column 1 has no display hook and pairs doQtyDblClick
            // with doMQtyChange instead. Column 4 pairs doQtyChange with InputBasicNumber on
            // DoubleClick. Columns 6, 7, 8 and 11 have only a Change handler: doUnitRateChange,
            // doNQtyChange, doDiscountChange and doTaxChange.
            var __卍Grid卍xWNumberColumn1 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            var __卍Grid卍xWNumberColumn2 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            var __卍Grid卍xWNumberColumn3 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            var __卍Grid卍xWNumberColumn4 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            var __卍Grid卍xWNumberColumn5 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            var __卍Grid卍xWNumberColumn6 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            var __卍Grid卍xWNumberColumn7 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            var __卍Grid卍xWNumberColumn8 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            var __卍Grid卍xWNumberColumn9 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            var __卍Grid卍xWNumberColumn10 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            var __卍Grid卍xWNumberColumn11 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            var __卍Grid卍xWNumberColumn12 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            var __卍Grid卍xWNumberColumn13 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            var __卍Grid卍xWNumberColumn14 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            var __卍Grid卍xWNumberColumn15 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            var __卍Grid卍xWNumberColumn16 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            var __卍Grid卍xWNumberColumn17 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn17");
            var __卍Grid卍xWNumberColumn18 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn18");
            var __卍Grid卍xWDynamicColumn1 = GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            SerialPanel = GetControl<ExpandablePageControl>("SerialPanel");
            SerialPanelRun = GetControl<Run>("SerialPanelRun");
            UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<TextEdit>("QueryFilter");
            QueryPtype = GetControl<Button>("QueryPtype");
            auditBill = GetControl<Button>("auditBill");
            auditBillProcess = GetControl<Button>("auditBillProcess");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            acReport = GetControl<ReportAction>("acReport");
            SerialPrint = GetControl<XWPrintButton>("SerialPrint");
            var __reportAction1 = GetControl<ReportAction>("__reportAction1");
            SerialPrintNum = GetControl<DropDownEdit>("SerialPrintNum");
            LoadSendBill = GetControl<Button>("LoadSendBill");
            LoadAuditBill = GetControl<Button>("LoadAuditBill");
            LoadDraft = GetControl<Button>("LoadDraft");
            VaildataDraft = GetControl<Button>("VaildataDraft");
            VaildataSave = GetControl<Button>("VaildataSave");
            btnQueryAtype = GetControl<Button>("btnQueryAtype");
            btnQueryBill = GetControl<Button>("btnQueryBill");
            btnClose = GetControl<CloseButton>("btnClose");

            // This cast throws InvalidCastException if the form's Action is not a
            // StBackBillAction, so the form only works paired with that action type. Because the
            // cast comes after all lookups, a wrong pairing leaves the fields filled but no
            // handler attached.
            var __Action = (StBackBillAction)Action;
            // The form's own Change event goes to doFormChange, separately from the per-control
            // Change events wired below.
            this.Change += new System.EventHandler(__Action.doFormChange);
            // Closing delivers CancelEventArgs, so doFormClose can set Cancel to keep the form
            // open.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__Action.doFormClose);
            // The header edits that follow are subscribed through casts to EditBase, which select
            // the Change event declared on that base type. A control not derived from it would
            // throw InvalidCastException at the cast. Several edits share a handler: BillDate,
            // BillCode, Department and warehouseoutday all feed doDataChange, as does the grid's
            // own Change. Btype and Denominated both feed doBtypeChange. Such shared handlers can
            // only tell their sources apart by the sender.
            __hotkey1.Execute += new System.EventHandler(__Action.doGridFocus);
            ((Galbenia.Windows.Controls.EditBase)(Tax)).Change += new System.EventHandler(__Action.doChangeBillTax);
            ((Galbenia.Windows.Controls.EditBase)(Discount)).Change += new System.EventHandler(__Action.doChangeBillDiscount);
            // Each popup menu item gets exactly one handler, and no two items share one, so a new
            // item needs its own subscription line here.
            StockPriceInfo.Click += new System.EventHandler(__Action.doPmPriceInfo);
            ImportBill.Click += new System.EventHandler(__Action.doImportBill);
            PriceAdjust.Click += new System.EventHandler(__Action.doPriceAdjust);
            ShowHeadDetail.Click += new System.EventHandler(__Action.doShowHeadDetail);
            modifyBill.Click += new System.EventHandler(__Action.doModiBill);
            RedWord.Click += new System.EventHandler(__Action.doRedWord);
            btnBillLog.Click += new System.EventHandler(__Action.dobtnBillLog);
            btnUpFile.Click += new System.EventHandler(__Action.DoUpFile);
            btnPrintRecord.Click += new System.EventHandler(__Action.dobtnPrintRecord);
            btnAddPrintCount.Click += new System.EventHandler(__Action.doAddPrintCount);
            btnBillCustom.Click += new System.EventHandler(__Action.doBillCustom);
            btnSendMessage.Click += new System.EventHandler(__Action.doSendMessage);
            DeleteIsQtyZero.Click += new System.EventHandler(__Action.DoDeleteIsQtyZero);
            ((Galbenia.Windows.Controls.EditBase)(BillDate)).Change += new System.EventHandler(__Action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)(BillCode)).Change += new System.EventHandler(__Action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)(Subsite)).Change += new System.EventHandler(__Action.doStypeChange);
            ((Galbenia.Windows.Controls.EditBase)(Btype)).Change += new System.EventHandler(__Action.doBtypeChange);
            ((Galbenia.Windows.Controls.SelectorEdit)(Btype)).SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(__Action.doBtypeSelectorSelected);
            ((Galbenia.Windows.Controls.EditBase)(Denominated)).Change += new System.EventHandler(__Action.doBtypeChange);
            ((Galbenia.Windows.Controls.EditBase)(Employee)).Change += new System.EventHandler(__Action.doEtypeChange);
            ((Galbenia.Windows.Controls.EditBase)(Department)).Change += new System.EventHandler(__Action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Stock)).Change += new System.EventHandler(__Action.doKtypeChange);
            ((Galbenia.Windows.Controls.EditBase)(Currency)).Change += new System.EventHandler(__Action.CurrencyChange);
            ((Galbenia.Windows.Controls.EditBase)(ExchangeRate)).Change += new System.EventHandler(__Action.RateChange);
            ((Galbenia.Windows.Controls.EditBase)(Explain)).Change += new System.EventHandler(__Action.doExpDataChange);
            ((Galbenia.Windows.Controls.TextEditBase)(Explain)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__Action.doExpEnterPress);
            ((Galbenia.Windows.Controls.EditBase)(Comment)).Change += new System.EventHandler(__Action.doComDataChange);
            ((Galbenia.Windows.Controls.TextEditBase)(Comment)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__Action.doComEnterPress);
            ((Galbenia.Windows.Controls.TextEditBase)(entryCode)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__Action.DoEntryCodeEnter);
            ((Galbenia.Windows.Controls.EditBase)(warehouseoutday)).Change += new System.EventHandler(__Action.doDataChange);
            __hotkey2.Execute += new System.EventHandler(__Action.doCtrlShiftF2);
            // The grid block after this hotkey attaches events through different base types.
            // Whole-grid events go through DataGrid: Change, NewRecord, CellBeginEdit,
            // RowDoubleClick, the pair fired before and after a selection change, and
            // CellRendering. Column events are cast to SelectorColumn, TextColumnBase or Column,
            // depending on which type declares the event being subscribed.
            __hotkey3.Execute += new System.EventHandler(__Action.doSelectGoodsNumber);
            ((Galbenia.Windows.Controls.DataGrid)(Grid)).Change += new System.EventHandler(__Action.doDataChange);
            ((Galbenia.Windows.Controls.DataGrid)(Grid)).NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(__Action.doNewRecord);
            ((Galbenia.Windows.Controls.DataGrid)(Grid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__Action.doGridCellBeginEdit);
            ((Galbenia.Windows.Controls.DataGrid)(Grid)).RowDoubleClick += new System.EventHandler(__Action.doDisplayRowSerial);
            ((Galbenia.Windows.Controls.DataGrid)(Grid)).SelectionBeforeChanged += new System.EventHandler(__Action.doSelectionBeforeChanged);
            ((Galbenia.Windows.Controls.DataGrid)(Grid)).SelectionChanged += new System.EventHandler(__Action.doLoadSerial);
            ((Galbenia.Windows.Controls.DataGrid)(Grid)).CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(__Action.doCellRendering);
            ((Galbenia.Windows.Controls.SelectorColumn)(__卍Grid卍xWSelectorColumn1)).ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(__Action.doViewOutSerial);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWSelectorColumn1)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doGetSNDisplayText);
            ((Galbenia.Windows.Controls.SelectorColumn)(__卍Grid卍xWSelectorColumn1)).DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(__Action.doViewOutSerial);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWSelectorColumn2)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doGridStockChange);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWSelectorColumn3)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doPtypeChange);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWSelectorColumn4)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doPtypeChange);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWSelectorColumn5)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doItemChangeForOnlyCargo);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍textColumn1)).DoubleClick += new System.EventHandler(__Action.doChangeUnit);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍textColumn2)).DoubleClick += new System.EventHandler(__Action.selectUnit);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn1)).DoubleClick += new System.EventHandler(__Action.doQtyDblClick);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doMQtyChange);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn2)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn2)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doCurmSalePriceChange);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn3)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn3)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doNSaleTotalChange);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn4)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doQtyChange);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn4)).DoubleClick += new System.EventHandler(__Action.InputBasicNumber);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn5)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn5)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doNSalePriceChange);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn6)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doUnitRateChange);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn7)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doNQtyChange);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn8)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doDiscountChange);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn9)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn9)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doCurmDiscountPriceChange);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn10)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn10)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doNTotalChange);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn11)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doTaxChange);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn12)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn12)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doCurmTaxPriceChange);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn13)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn13)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doNTaxMoneyChange);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn14)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn14)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__Action.doNTaxTotalChange);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn15)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn16)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn17)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn18)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__Action.doNoCostDisplayText);
            // The dynamic column's BeforeNotifyConfig uses its own NotifyConfigEventHandler
            // delegate rather than an EventHandler. It is subscribed directly on the local, with
            // no base-class cast, to a handler whose name begins with SaleBillAction_.
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(__Action.SaleBillAction_BeforeNotifyConfig);
            ((Galbenia.Windows.Controls.TextEditBase)(QueryFilter)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__Action.doMultQueryPtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(QueryPtype)).Click += new System.EventHandler(__Action.doMultQueryPtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(auditBill)).Click += new System.EventHandler(__Action.DoChechBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(auditBillProcess)).Click += new System.EventHandler(__Action.DoChechBillProcess);
            // acReport's two callbacks go to doInitReportDetailList and doGetReportMasterData. The
            // order of these two lines has no bearing on which event the report action raises
            // first.
            acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(__Action.doInitReportDetailList);
            acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(__Action.doGetReportMasterData);
            // The local report action mirrors acReport but uses the serial handlers
            // doGetSerialReportMasterData and doInitSerialReportDetailList. It is subscribed in
            // the opposite order, which again matters only within a single event and not across
            // the two.
            __reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(__Action.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(__Action.doInitSerialReportDetailList);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(LoadSendBill)).Click += new System.EventHandler(__Action.doOldBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(LoadAuditBill)).Click += new System.EventHandler(__Action.doLoadAuditBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(LoadDraft)).Click += new System.EventHandler(__Action.doLoadDraft);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(VaildataDraft)).Click += new System.EventHandler(__Action.doVaildata);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(VaildataSave)).Click += new System.EventHandler(__Action.doVaildata);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btnQueryAtype)).Click += new System.EventHandler(__Action.doQueryAuditAtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btnQueryBill)).Click += new System.EventHandler(__Action.doQueryBill);
        }

    }

}
