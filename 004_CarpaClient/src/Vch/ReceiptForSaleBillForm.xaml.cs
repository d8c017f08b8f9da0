/*
 * Looks up a bill-entry form's controls by name and subscribes their events to handlers on its
 * ReceiptForSaleBillAction; the form class contains only these lookups and the wiring.
 * InitializeAction first resolves every header editor, hidden field, menu item, panel, grid, grid
 * column, hotkey and button into a field, then casts Action and attaches the handlers. The lookups
 * must come first because each subscription dereferences a field. Several controls share one
 * handler: four header editors feed doDataChange, Btype and Denominated share
 * doBtypeSelectorSelected, and paired buttons share doVaildata and doQueryAuditAtype. Grid columns
 * are held as their own fields so that each column's Change event can get a separate handler.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using System.Windows;
using System.Windows.Browser;
using System.ComponentModel;

namespace CarpaClient.Vch
{
    public class ReceiptForSaleBillForm : Form
    {
        /// <summary>
        /// Header, footer and toolbar controls are internal so other types in this assembly can
        /// reach them; all stay null until InitializeAction assigns them.
        /// </summary>
        internal Label lblTitle;
        /// <summary>
        /// The hidden fields are resolved in InitializeAction but none of them gets an event
        /// handler in this file.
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
        internal HiddenField isini;
        internal HiddenField hdTax;
        internal HiddenField LanvatoBalance;
        /// <summary>
        /// These labels are resolved but get no event handlers here.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        internal DropDownEdit FaPiaoType;
        internal NumberEdit Tax;
        /// <summary>
        /// BillAssistant and pmDropDown are looked up but not wired; only the menu items declared
        /// after them get Click handlers.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem ShowBalance;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem DeleteIsQtyZero;
        /// <summary>
        /// The layout panels FlowPanelParent, FlowPanel, pnlList and customPanel are resolved but
        /// take no events in this file.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal TextEdit FaPiaoCode;
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal XWSelectorEdit Atypeid1CanSelect;
        internal DateLimitEdit AlertDay;
        internal NumberEdit ChargeOffTotal;
        internal NumberEdit NChargeOffTotal;
        internal NumberEdit NCompleteTotal;
        internal TextLabel jsstyle;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// The entry grid: row-level events are hooked on the grid itself, while value edits are
        /// hooked per column through the private column fields.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// VaildataDraft and VaildataSave share one Click handler, as do btnQueryAtype and
        /// btnQueryTransferAtype; every other button has its own.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnLanvatoBalance;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.Button LoadBill;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        internal Galbenia.Windows.Controls.Button btnQueryTransferAtype;
        internal Galbenia.Windows.Controls.Button btnQueryBill;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// Hotkeys and grid columns are private and used only to attach handlers in
        /// InitializeAction.
        /// </summary>
        private Hotkey hotkey1;
        private Hotkey hotkey2;
        /// <summary>
        /// Each column field is bound to its grid column only by the looked-up name, so the field
        /// and the numbered control name must be kept matched by hand.
        /// </summary>
        private Galbenia.Windows.Controls.XWSelectorColumn columnStock;
        private Galbenia.Windows.Controls.TextColumn columnTsItemID1CName;
        private Galbenia.Windows.Controls.XWNumberColumn columnMQty;
        private Galbenia.Windows.Controls.XWNumberColumn columnCurmSalePrice;
        private Galbenia.Windows.Controls.XWNumberColumn columnNSaleTotal;
        private Galbenia.Windows.Controls.XWNumberColumn columnQty;
        private Galbenia.Windows.Controls.XWNumberColumn columnNSalePrice;
        private Galbenia.Windows.Controls.XWNumberColumn columnUnitRate;
        private Galbenia.Windows.Controls.XWNumberColumn columnNQty;
        private Galbenia.Windows.Controls.XWNumberColumn columnDiscount;
        private Galbenia.Windows.Controls.XWNumberColumn columnCurmDiscountPrice;
        private Galbenia.Windows.Controls.XWNumberColumn columnNTotal;
        private Galbenia.Windows.Controls.XWNumberColumn columnTax;
        private Galbenia.Windows.Controls.XWNumberColumn columnCurmTaxPrice;
        private Galbenia.Windows.Controls.XWNumberColumn columnNTaxMoney;
        private Galbenia.Windows.Controls.XWNumberColumn columnNTaxTotal;
        private Galbenia.Windows.Controls.XWDynamicColumn columnSort;
        private Galbenia.Windows.Controls.XWNumberColumn columnNCompleteQty;
        private Galbenia.Windows.Controls.XWNumberColumn columnNCompleteTotal;
        private Galbenia.Windows.Controls.DropDownColumn columnState;
        private Galbenia.Windows.Controls.RowDeleteColumn columnDelete;

        /// <summary>
        /// The constructor does no work; controls are resolved later, when InitializeAction runs.
        /// </summary>
        public ReceiptForSaleBillForm()
        {
        }

        /// <summary>
        /// Resolves every control field first and wires events afterwards; moving a subscription
        /// above its lookup would dereference a null field.
        /// </summary>
        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Label>("lblTitle");
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.DefaultQty = this.GetControl<HiddenField>("DefaultQty");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = this.GetControl<HiddenField>("hdnMngSerial");
            this.GridType = this.GetControl<HiddenField>("GridType");
            this.PriceTrack = this.GetControl<HiddenField>("PriceTrack");
            this.DoubleUnit = this.GetControl<HiddenField>("DoubleUnit");
            this.Costing = this.GetControl<HiddenField>("Costing");
            this.IfMultiCode = this.GetControl<HiddenField>("IfMultiCode");
            this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            this.isini = this.GetControl<HiddenField>("isini");
            this.hdTax = this.GetControl<HiddenField>("hdTax");
            this.LanvatoBalance = this.GetControl<HiddenField>("LanvatoBalance");
            this.Checke = this.GetControl<TextLabel>("Checke");
            this.UpdateE = this.GetControl<TextLabel>("UpdateE");
            this.Checker = this.GetControl<TextLabel>("Checker");
            this.Tallyer = this.GetControl<TextLabel>("Tallyer");
            this.FaPiaoType = this.GetControl<DropDownEdit>("FaPiaoType");
            this.Tax = this.GetControl<NumberEdit>("Tax");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            this.ShowBalance = this.GetControl<MenuItem>("ShowBalance");
            this.RedWord = this.GetControl<MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
            this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
            this.DeleteIsQtyZero = this.GetControl<MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.Btype = this.GetControl<XWSelectorEdit>("Btype");
            this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.FaPiaoCode = this.GetControl<TextEdit>("FaPiaoCode");
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.Atypeid1CanSelect = this.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
            this.AlertDay = this.GetControl<DateLimitEdit>("AlertDay");
            this.ChargeOffTotal = this.GetControl<NumberEdit>("ChargeOffTotal");
            this.NChargeOffTotal = this.GetControl<NumberEdit>("NChargeOffTotal");
            this.NCompleteTotal = this.GetControl<NumberEdit>("NCompleteTotal");
            this.jsstyle = this.GetControl<TextLabel>("jsstyle");
            this.pnlList = this.GetControl<VPanel>("pnlList");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            // Hotkeys are looked up under names with a double-underscore prefix, unlike the plain
            // names of the editors above.
            this.hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            this.hotkey2 = this.GetControl<Hotkey>("__hotkey2");
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // Column lookups use numbered names rather than descriptive ones, for example
            // xWNumberColumn1 resolves columnMQty and xWNumberColumn4 resolves columnQty, so which
            // column is which is recorded only in these assignments.
            this.columnStock = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            this.columnTsItemID1CName = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            this.columnMQty = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            this.columnCurmSalePrice = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            this.columnNSaleTotal = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            this.columnQty = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            this.columnNSalePrice = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            this.columnUnitRate = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            this.columnNQty = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            this.columnDiscount = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            this.columnCurmDiscountPrice = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            this.columnNTotal = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            this.columnTax = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            this.columnCurmTaxPrice = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            this.columnNTaxMoney = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            this.columnNTaxTotal = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            // The dynamic column has its own counter, separate from the number columns, and sits
            // between number columns 14 and 15 in this sequence.
            this.columnSort = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.columnNCompleteQty = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            this.columnNCompleteTotal = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            this.columnState = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
            this.columnDelete = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            // Each button lookup assigns its own field, so the order of these lookups among
            // themselves has no effect.
            this.btnLanvatoBalance = this.GetControl<Galbenia.Windows.Controls.Button>("btnLanvatoBalance");
            this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.LoadBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadBill");
            this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnQueryTransferAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryTransferAtype");
            this.btnQueryBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
            // btnClose is resolved as a CloseButton and gets no handler here; closing is handled
            // through the form's Closing event below.
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // The cast ties this form to ReceiptForSaleBillAction and fails if Action holds an
            // object of another type; every handler below is a method on that object.
            ReceiptForSaleBillAction form = (ReceiptForSaleBillAction)this.Action;
            this.Change += form.doFormChange;
            // Closing is wrapped explicitly as EventHandler<CancelEventArgs>, so doFormClose
            // receives CancelEventArgs and can set Cancel to keep the form open.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(form.doFormClose);
            this.Loaded += form.DoLoaded;

            // Changing FaPiaoType goes to doSetTax, while doChangeBillTax is hooked to both Change
            // and EnterPress of Tax, so it runs on either event.
            this.FaPiaoType.Change += form.doSetTax;
            this.Tax.Change += form.doChangeBillTax;
            this.Tax.EnterPress += form.doChangeBillTax;
            // Each of these menu items gets a distinct Click handler.
            this.ShowBalance.Click += form.doShowBalance;
            this.RedWord.Click += form.doRedWord;
            this.btnBillLog.Click += form.dobtnBillLog;
            this.btnPrintRecord.Click += form.dobtnPrintRecord;
            this.btnAddPrintCount.Click += form.doAddPrintCount;
            this.btnBillCustom.Click += form.doBillCustom;
            this.btnSendMessage.Click += form.doSendMessage;
            this.DeleteIsQtyZero.Click += form.DoDeleteIsQtyZero;

            // BillDate, BillCode, FaPiaoCode and AlertDay all share doDataChange, while the
            // selector editors get dedicated Change handlers.
            this.BillDate.Change += form.doDataChange;
            this.BillCode.Change += form.doDataChange;
            this.Subsite.Change += form.doStypeChange;
            // Btype gets both a Change handler and a SelectorSelected handler; the
            // SelectorSelected handler is shared with Denominated.
            this.Btype.Change += form.doBtypeChange;
            this.Btype.SelectorSelected += form.doBtypeSelectorSelected;
            this.Denominated.SelectorSelected += form.doBtypeSelectorSelected;
            this.Employee.Change += form.doEtypeChange;
            this.FaPiaoCode.Change += form.doDataChange;
            // Currency and ExchangeRate are wired to separate handlers, CurrencyChange and
            // RateChange.
            this.Currency.Change += form.CurrencyChange;
            this.ExchangeRate.Change += form.RateChange;
            // Explain and Comment each pair a Change handler with a distinct EnterPress handler,
            // unlike Tax, where one handler serves both events.
            this.Explain.Change += form.doExpDataChange;
            this.Explain.EnterPress += form.doExpEnterPress;
            this.Comment.Change += form.doComDataChange;
            this.Comment.EnterPress += form.doComEnterPress;
            this.AlertDay.Change += form.doDataChange;
            // Of the footer totals, only NChargeOffTotal and NCompleteTotal are wired;
            // ChargeOffTotal is resolved but gets no handler.
            this.NChargeOffTotal.Change += form.ChangeChargeOffTotal;
            this.NCompleteTotal.Change += form.doNCompleteTotalChange;
            // hotkey2 runs doAuditBill, which is a different handler from the DoChechBill method
            // used by the auditBill button.
            this.hotkey1.Execute += form.doCtrlG;
            this.hotkey2.Execute += form.doAuditBill;
            
            // Grid-level events each go to their own handler: selection about to change, cell edit
            // starting, row double-click and row deleted.
            this.Grid.SelectionBeforeChanged += form.doSelectionBeforeChanged;
            this.Grid.CellBeginEdit += form.DoGridCellBeginEdit;
            this.Grid.RowDoubleClick += form.doDisplayRowSerial;
            this.Grid.RowDeleted += form.DoRowDeleted;
            this.columnStock.Change += form.doGridStockChange;
            // The text column reacts to DoubleClick rather than Change, calling selectUnit.
            this.columnTsItemID1CName.DoubleClick += form.selectUnit;
            this.columnMQty.Change += form.doMQtyChange;
            this.columnCurmSalePrice.Change += form.doCurmSalePriceChange;
            this.columnNSaleTotal.Change += form.doNSaleTotalChange;
            this.columnQty.Change += form.doQtyChange;
            this.columnNSalePrice.Change += form.doNSalePriceChange;
            this.columnUnitRate.Change += form.doUnitRateChange;
            this.columnNQty.Change += form.doNQtyChange;
            this.columnDiscount.Change += form.doDiscountChange;
            this.columnCurmDiscountPrice.Change += form.doCurmDiscountPriceChange;
            this.columnNTotal.Change += form.doNTotalChange;
            // The column handler doTaxChange is separate from doChangeBillTax, which serves the
            // header Tax editor.
            this.columnTax.Change += form.doTaxChange;
            this.columnCurmTaxPrice.Change += form.doCurmTaxPriceChange;
            this.columnNTaxMoney.Change += form.doNTaxMoneyChange;
            this.columnNTaxTotal.Change += form.doNTaxTotalChange;
            // The dynamic column exposes BeforeNotifyConfig instead of Change; its handler is a
            // method on the same action object despite the SaleBillAction prefix in its name.
            this.columnSort.BeforeNotifyConfig += form.SaleBillAction_BeforeNotifyConfig;
            this.columnNCompleteQty.Change += form.doCompleteQtyChange;
            // doCompleteTotalChange serves the grid column and is distinct from
            // doNCompleteTotalChange, which is wired to the NCompleteTotal editor above.
            this.columnNCompleteTotal.Change += form.doCompleteTotalChange;
            this.columnState.Change += form.StateChange;
            // Row deletion is wired twice: the delete column's Click goes to onRowDelete, and the
            // grid's RowDeleted event goes to DoRowDeleted.
            this.columnDelete.Click += form.onRowDelete;
            this.btnLanvatoBalance.Click += form.doLanvatoBalance;
            // auditBill and auditBillProcess use separate handlers, DoChechBill and
            // DoChechBillProcess.
            this.auditBill.Click += form.DoChechBill;
            this.auditBillProcess.Click += form.DoChechBillProcess;
            // acReport pulls master data from the action through its GetMasterData event; btnPrint
            // is resolved but gets no handler here.
            this.acReport.GetMasterData += form.doGetReportMasterData;
            this.LoadBill.Click += form.doLoadBill;
            this.LoadAuditBill.Click += form.doLoadAuditBill;
            this.LoadDraft.Click += form.doLoadDraft;
            this.VaildataDraft.Click += form.doVaildata;
            this.VaildataSave.Click += form.doVaildata;
            this.btnQueryAtype.Click += form.doQueryAuditAtype;
            this.btnQueryTransferAtype.Click += form.doQueryAuditAtype;
            // Each subscription here is to a different control event, so their order relative to
            // one another does not matter.
            this.btnQueryBill.Click += form.doQueryBill;
        }
    }
}
