/*
 * Binds the bill-entry form's layout controls to typed fields and sends their events to a
 * GiveBillAction. The constructor does nothing. InitializeAction first looks up each control by
 * its layout name through GetControl. The hotkeys, the grid columns and the second report action
 * are kept only in locals, because nothing needs them after wiring. It then casts base.Action and
 * subscribes one action method per event, so the form holds no bill logic of its own. Form,
 * editor, menu, grid, column, report and button events all go to that single action object, and
 * several controls share one handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
    /// <summary>
    /// This class assigns its fields only inside InitializeAction. Until that override runs, every
    /// field below is null, so nothing may touch them earlier.
    /// </summary>
    public class GiveBillForm : Form
    {
        /// <summary>
        /// Each field's lookup key in InitializeAction is spelled like the field's name. The key
        /// string, not the field name, is what must match the layout, so renaming a field alone
        /// does not change which control it receives.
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
        internal Galbenia.Windows.Controls.HiddenField BuySaleBillId;
        /// <summary>
        /// The text labels and VipCardNote get no event handlers in this class; they are only
        /// looked up and stored.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        internal Galbenia.Windows.Controls.Label VipCardNote;
        /// <summary>
        /// BillAssistant and pmDropDown are stored but not wired here. The clicks are handled per
        /// menu item below.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        /// <summary>
        /// Each menu item below gets its own Click handler. ImportBill and Importbillinfo are
        /// separate items that reach different methods, doImportBill and doImport, so changing one
        /// does not affect the other.
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
        internal Galbenia.Windows.Controls.MenuItem BuyBillInfo;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem ImportBill;
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal Galbenia.Windows.Controls.MenuItem RefreashAccountQty;
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        internal Galbenia.Windows.Controls.MenuItem Importbillinfo;
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        /// <summary>
        /// Among the header editors, BillDate, BillCode, Department and warehouseoutday share
        /// doDataChange. Subsite, Btype, Employee, Stock and Currency each get their own change
        /// handler. Denominated, ExchangeRate, linkAddr, linkMan, linkTel and IsNeedTransport are
        /// not wired in this class.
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
        /// <summary>
        /// entryCode reacts only to the Enter key through DoEntryCodeEnter; its Change event is not
        /// subscribed.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        /// <summary>
        /// Explain and Comment are each wired twice, once for Change and once for EnterPress, and
        /// each editor has its own pair of handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.DateLimitEdit warehouseoutday;
        internal Galbenia.Windows.Controls.TextEdit linkAddr;
        internal Galbenia.Windows.Controls.TextEdit linkMan;
        internal Galbenia.Windows.Controls.TextEdit linkTel;
        internal Galbenia.Windows.Controls.CheckBox IsNeedTransport;
        /// <summary>
        /// pnlList and customPanel are stored without handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// The grid is wired through its DataGrid events. Its columns are not fields here; they are
        /// fetched into locals and wired once in InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// SerialPanel and SerialPanelRun get no handlers in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        /// <summary>
        /// UserCodeOrFullName is stored without a handler. Pressing Enter in QueryFilter and
        /// clicking QueryPtype both run doMultQueryPtype, so the two ways of starting the query
        /// reach the same method.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        /// <summary>
        /// The two audit buttons reach separate methods, DoChechBill and DoChechBillProcess.
        /// </summary>
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        /// <summary>
        /// btnPrint, SerialPrint and SerialPrintNum get no handlers here. Report data is supplied
        /// through the events of acReport and of the second report action fetched into a local.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        /// <summary>
        /// VaildataDraft and VaildataSave both reach doVaildata, so anything that must differ
        /// between the two buttons has to be decided inside that method, for example from the
        /// sender.
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        /// <summary>
        /// btnQueryAtype and btnQueryTransferAtype share doQueryAuditAtype in the same way.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        internal Galbenia.Windows.Controls.Button btnQueryTransferAtype;
        /// <summary>
        /// btnClose itself is not wired. Closing is intercepted through the form's Closing event,
        /// which is subscribed in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// All setup happens in the InitializeAction override instead of here.
        /// </summary>
        public GiveBillForm()
        {

        }
        /// <summary>
        /// The method works in two phases: every control is fetched first, then handlers are
        /// attached. The order matters because each += dereferences a control fetched in the first
        /// phase; a null there would throw NullReferenceException.
        /// </summary>
        protected override void InitializeAction()
        {
            // Both the key string and the generic type must agree with the layout. The type
            // argument states what kind of control the key is expected to name.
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
            this.BuySaleBillId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BuySaleBillId");
            // The hotkeys are held only in locals because they are needed just long enough to
            // attach their Execute handlers. This one reaches doGridFocus.
            Galbenia.Windows.Controls.Hotkey gridFocusHotkey = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            this.Checke = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.VipCardNote = this.GetControl<Galbenia.Windows.Controls.Label>("VipCardNote");
            this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.StockQtyInTime = this.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            this.BuyBillInfo = this.GetControl<Galbenia.Windows.Controls.MenuItem>("BuyBillInfo");
            this.ShowHeadDetail = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.ImportBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
            this.btnBillLog = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.RefreashAccountQty = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreashAccountQty");
            this.DeleteIsQtyZero = this.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            this.Importbillinfo = this.GetControl<Galbenia.Windows.Controls.MenuItem>("Importbillinfo");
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
            this.entryCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.warehouseoutday = this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("warehouseoutday");
            this.linkAddr = this.GetControl<Galbenia.Windows.Controls.TextEdit>("linkAddr");
            this.linkMan = this.GetControl<Galbenia.Windows.Controls.TextEdit>("linkMan");
            this.linkTel = this.GetControl<Galbenia.Windows.Controls.TextEdit>("linkTel");
            this.IsNeedTransport = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsNeedTransport");
            this.pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // This hotkey reaches doCtrlShiftF2.
            Galbenia.Windows.Controls.Hotkey ctrlShiftF2Hotkey = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            // This hotkey reaches doSelectGoodsNumber.
            Galbenia.Windows.Controls.Hotkey selectGoodsNumberHotkey = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The column keys must be copied exactly as written, every character included, since
            // each string is the layout's name for one grid column. The serial column handles both
            // ShortcutPress and DoubleClick with doViewOutSerial. It also supplies its shown text
            // through doGetSNDisplayText.
            Galbenia.Windows.Controls.XWSelectorColumn serialColumn = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            // The stock, cargo info, item, produce date and valid date columns each have their own
            // Change handler.
            Galbenia.Windows.Controls.XWSelectorColumn gridStockColumn = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn cargoInfoColumn = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            // The two product columns share doPtypeChange, so editing either one runs the same
            // logic.
            Galbenia.Windows.Controls.XWSelectorColumn ptypeColumn = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeSecondColumn = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.XWSelectorColumn itemColumn = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            Galbenia.Windows.Controls.DateColumn produceDateColumn = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn validDateColumn = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            // The unit column reacts only to DoubleClick, through selectUnit.
            Galbenia.Windows.Controls.TextColumn unitColumn = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            // mQty, qty, unitRate and nQty each have a separate Change handler. mQty additionally
            // opens doQtyDblClick on double-click.
            Galbenia.Windows.Controls.XWNumberColumn mQtyColumn = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn qtyColumn = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn unitRateColumn = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn nQtyColumn = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            // The dynamic column uses a NotifyConfigEventHandler delegate for BeforeNotifyConfig
            // instead of the EventHandler pattern the other columns use. Its handler is
            // SaleBillAction_BeforeNotifyConfig.
            Galbenia.Windows.Controls.XWDynamicColumn dynamicColumn = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            // The refer price column is wired only to GetDisplayText, which sets the text a cell
            // shows and leaves the stored value alone.
            Galbenia.Windows.Controls.XWNumberColumn referPriceColumn = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            this.SerialPanel = this.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // The second report action is kept in a local and wired only for its master data and
            // detail list events.
            Galbenia.Windows.Controls.ReportAction serialReportAction = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrintNum = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnQueryTransferAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryTransferAtype");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // If the form's Action is not a GiveBillAction, this cast throws InvalidCastException
            // and no handler below is attached.
            GiveBillAction action = ((GiveBillAction)(base.Action));
            // The form's own Change goes to doFormChange, which is a different method from the
            // doDataChange used by the individual editors and the grid.
            this.Change += new System.EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            // From here every subscription uses +=. Running InitializeAction a second time on the
            // same instance would attach each handler again, and each would then fire twice.
            gridFocusHotkey.Execute += new System.EventHandler(action.doGridFocus);
            // The menu item Click handlers follow, one per item, with names matching the item they
            // serve.
            this.StockQtyInTime.Click += new System.EventHandler(action.doStockQtyInTime);
            this.BuyBillInfo.Click += new System.EventHandler(action.doShowSaleBil);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.ImportBill.Click += new System.EventHandler(action.doImportBill);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
            this.RefreashAccountQty.Click += new System.EventHandler(action.DoRefreashAccountQty);
            this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
            // The editors wired next are cast to EditBase or TextEditBase so that += binds the
            // Change or EnterPress event as declared on that base type.
            this.Importbillinfo.Click += new System.EventHandler(action.doImport);
            ((Galbenia.Windows.Controls.EditBase)(this.BillDate)).Change += new System.EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)(this.BillCode)).Change += new System.EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Subsite)).Change += new System.EventHandler(action.doStypeChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Btype)).Change += new System.EventHandler(action.doBtypeChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Employee)).Change += new System.EventHandler(action.doEtypeChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Department)).Change += new System.EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Stock)).Change += new System.EventHandler(action.doKtypeChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Currency)).Change += new System.EventHandler(action.CurrencyChange);
            ((Galbenia.Windows.Controls.TextEditBase)(this.entryCode)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            ((Galbenia.Windows.Controls.EditBase)(this.Explain)).Change += new System.EventHandler(action.doExpDataChange);
            ((Galbenia.Windows.Controls.TextEditBase)(this.Explain)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            ((Galbenia.Windows.Controls.EditBase)(this.Comment)).Change += new System.EventHandler(action.doComDataChange);
            ((Galbenia.Windows.Controls.TextEditBase)(this.Comment)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            ((Galbenia.Windows.Controls.EditBase)(this.warehouseoutday)).Change += new System.EventHandler(action.doDataChange);
            // The grid events wired after the hotkeys are Change, which reuses doDataChange, and
            // then NewRecord, CellBeginEdit, RowDoubleClick, CellRendering, SelectionBeforeChanged
            // and SelectionChanged, each with its own handler.
            ctrlShiftF2Hotkey.Execute += new System.EventHandler(action.doCtrlShiftF2);
            // This is the last hotkey. The lines after it wire the grid and then its columns.
            selectGoodsNumberHotkey.Execute += new System.EventHandler(action.doSelectGoodsNumber);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).Change += new System.EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).SelectionChanged += new System.EventHandler(action.doLoadSerial);
            ((Galbenia.Windows.Controls.SelectorColumn)(serialColumn)).ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            ((Galbenia.Windows.Controls.TextColumnBase)(serialColumn)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            ((Galbenia.Windows.Controls.SelectorColumn)(serialColumn)).DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            ((Galbenia.Windows.Controls.Column)(gridStockColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            ((Galbenia.Windows.Controls.Column)(cargoInfoColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCargoInfoChange);
            ((Galbenia.Windows.Controls.Column)(ptypeColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            ((Galbenia.Windows.Controls.Column)(ptypeSecondColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            ((Galbenia.Windows.Controls.Column)(itemColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            ((Galbenia.Windows.Controls.Column)(produceDateColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateInfoChange);
            ((Galbenia.Windows.Controls.Column)(validDateColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doValidDateChange);
            ((Galbenia.Windows.Controls.Column)(unitColumn)).DoubleClick += new System.EventHandler(action.selectUnit);
            ((Galbenia.Windows.Controls.Column)(mQtyColumn)).DoubleClick += new System.EventHandler(action.doQtyDblClick);
            ((Galbenia.Windows.Controls.Column)(mQtyColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            ((Galbenia.Windows.Controls.Column)(qtyColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            ((Galbenia.Windows.Controls.Column)(unitRateColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            ((Galbenia.Windows.Controls.Column)(nQtyColumn)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            // The remaining wiring covers the refer price display text, the two query triggers and
            // the audit buttons.
            dynamicColumn.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            ((Galbenia.Windows.Controls.TextColumnBase)(referPriceColumn)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayTextByReferprice);
            ((Galbenia.Windows.Controls.TextEditBase)(this.QueryFilter)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.QueryPtype)).Click += new System.EventHandler(action.doMultQueryPtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.auditBill)).Click += new System.EventHandler(action.DoChechBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.auditBillProcess)).Click += new System.EventHandler(action.DoChechBillProcess);
            // acReport asks the action for its detail list and master data. These are two separate
            // events, so the order of the two subscriptions sets no calling order between them.
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // The serial report action gets its own pair of handlers, doGetSerialReportMasterData
            // and doInitSerialReportDetailList, kept apart from those of acReport. The load,
            // validate and query buttons follow.
            serialReportAction.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            serialReportAction.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.LoadAuditBill)).Click += new System.EventHandler(action.doLoadAuditBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.LoadDraft)).Click += new System.EventHandler(action.doLoadDraft);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.VaildataDraft)).Click += new System.EventHandler(action.doVaildata);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.VaildataSave)).Click += new System.EventHandler(action.doVaildata);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnQueryAtype)).Click += new System.EventHandler(action.doQueryAuditAtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnQueryTransferAtype)).Click += new System.EventHandler(action.doQueryAuditAtype);
        }
    }
    
}
