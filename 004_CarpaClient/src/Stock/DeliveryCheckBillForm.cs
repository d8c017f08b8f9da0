/*
 * Binds a bill-entry form's named layout controls to fields and routes form, menu, header-edit,
 * grid, column, report and button events to one DeliveryCheckBillAction instance, which also owns
 * the Pack state. InitializeAction first resolves controls by name through GetControl, then casts
 * base.Action and subscribes handlers. Fields used in subscriptions must be assigned before that
 * point. Header edits and grid-level changes partly share handlers such as doDataChange, while the
 * quantity, price, total and rate columns each get their own change handler. Two ReportAction
 * controls take data callbacks, one set for the bill print and one for the serial print.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using System;
using System.Windows.Browser;
using System.Windows.Controls;

namespace CarpaClient.Stock
{
    public class DeliveryCheckBillForm : global::Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The bill's settings and state, held by the page's action (DeliveryCheckBillAction.Pack).
        /// </summary>
        internal global::CarpaClient.Vch.GoodsBillUI Pack
        {
            // Casts on every read instead of caching, so it returns whatever Pack the current
            // action holds. It throws InvalidCastException if Action is not a
            // DeliveryCheckBillAction.
            get { return ((DeliveryCheckBillAction)Action).Pack; }
        }

        /// <summary>
        /// Hidden fields hold values that this form never reads or writes itself. Being internal,
        /// they are reachable from other types in the same assembly after InitializeAction fills
        /// them.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField BillType;
        internal global::Galbenia.Windows.Controls.HiddenField DefaultQty;
        internal global::Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal global::Galbenia.Windows.Controls.HiddenField CheckIndex;
        internal global::Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal global::Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        internal global::Galbenia.Windows.Controls.HiddenField GridType;
        internal global::Galbenia.Windows.Controls.HiddenField PriceTrack;
        internal global::Galbenia.Windows.Controls.HiddenField DoubleUnit;
        internal global::Galbenia.Windows.Controls.HiddenField Costing;
        internal global::Galbenia.Windows.Controls.HiddenField IfMultiCode;
        internal global::Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal global::Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal global::Galbenia.Windows.Controls.HiddenField UserConfig;
        internal global::Galbenia.Windows.Controls.HiddenField UseCostPrice;
        internal global::Galbenia.Windows.Controls.HiddenField FromBillNumberID;
        internal global::Galbenia.Windows.Controls.HiddenField costsale;
        /// <summary>
        /// These text labels and VipCardNote are looked up only; no handler is attached to them in
        /// this form.
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextLabel Checke;
        internal global::Galbenia.Windows.Controls.TextLabel UpdateE;
        internal global::Galbenia.Windows.Controls.TextLabel Checker;
        internal global::Galbenia.Windows.Controls.TextLabel Tallyer;
        internal global::Galbenia.Windows.Controls.Label VipCardNote;
        /// <summary>
        /// BillAssistant and pmDropDown are only looked up. Each menu item from StockQtyInTime
        /// through DeleteIsQtyZero gets its own Click handler in InitializeAction.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal global::Galbenia.Windows.Controls.PopupMenu pmDropDown;
        internal global::Galbenia.Windows.Controls.MenuItem StockQtyInTime;
        internal global::Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal global::Galbenia.Windows.Controls.MenuItem btnExplain;
        internal global::Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal global::Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal global::Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal global::Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal global::Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal global::Galbenia.Windows.Controls.MenuItem RefreshVirtualStock;
        internal global::Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        /// <summary>
        /// FlowPanelParent and FlowPanel are looked up only and carry no handlers here.
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal global::Galbenia.Windows.Controls.FlowPanel FlowPanel;
        /// <summary>
        /// BillDate, BillCode and Department all feed doDataChange. Employee goes to doEtypeChange,
        /// Subsite to doStypeChange, and StockOut and StockIn share doKtypeChangeNew. Editing
        /// either stock field therefore reaches the same method, which has to tell them apart from
        /// its sender.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit BillDate;
        internal global::Galbenia.Windows.Controls.TextEdit BillCode;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit StockOut;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit StockIn;
        /// <summary>
        /// Currency changes go to CurrencyChange. ExchangeRate is looked up but gets no handler in
        /// this form.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit Currency;
        internal global::Galbenia.Windows.Controls.TextEdit ExchangeRate;
        /// <summary>
        /// Explain and Comment each get two subscriptions. Change goes to doExpDataChange or
        /// doComDataChange, and EnterPress, reached through the TextEditBase cast, goes to
        /// doExpEnterPress or doComEnterPress. Pressing Enter and changing the value therefore run
        /// different code.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal global::Galbenia.Windows.Controls.VPanel pnlList;
        internal global::Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// pgcontrol is cast to PageControlBase so its Selected event can be routed to
        /// doPageControlSelected.
        /// </summary>
        internal global::Galbenia.Windows.Controls.PageControl pgcontrol;
        /// <summary>
        /// Grid is cast to DataGrid to attach seven handlers: CellRendering, NewRecord,
        /// CellBeginEdit, RowDoubleClick to doDisplayRowSerial, SelectionBeforeChanged, Change, and
        /// SelectionChanged to doLoadSerial. Its Change shares doDataChange with the header edits,
        /// so grid edits and header edits reach the same method.
        /// </summary>
        internal global::CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// SerialPanel, SerialPanelRun and sumgrid are looked up only; no events are wired to them
        /// here.
        /// </summary>
        internal global::Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        internal global::Galbenia.Windows.Controls.Run SerialPanelRun;
        internal global::Galbenia.Windows.Controls.XWGrid sumgrid;
        /// <summary>
        /// UserCodeOrFullName is looked up only. Pressing Enter in QueryFilter and clicking
        /// QueryPtype both run doMultQueryPtype, so that method is entered from two event types.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal global::Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal global::Galbenia.Windows.Controls.Button QueryPtype;
        /// <summary>
        /// The print buttons get no handler in this form. Report data comes through callbacks on
        /// acReport and printSerialAction instead, and SerialPrintNum is only looked up.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal global::Galbenia.Windows.Controls.ReportAction acReport;
        internal global::Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        internal global::Galbenia.Windows.Controls.ReportAction printSerialAction;
        internal global::Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        /// <summary>
        /// LoadDeliveryBill, LoadAuditBill, VaildataSave and btnQueryAtype each route Click to a
        /// separate action method. btnClose is looked up without a handler.
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button LoadDeliveryBill;
        internal global::Galbenia.Windows.Controls.Button LoadAuditBill;
        internal global::Galbenia.Windows.Controls.Button VaildataSave;
        internal global::Galbenia.Windows.Controls.Button btnQueryAtype;
        internal global::Galbenia.Windows.Controls.CloseButton btnClose;
        /// <summary>
        /// Runs in two phases: named lookups into fields and locals, then subscriptions bound to
        /// one action instance. Several subscriptions cast a control to a base type such as
        /// EditBase, TextEditBase, DataGrid or Column. The cast decides which declared event is
        /// joined, for example TextEditBase.EnterPress rather than EditBase.Change on the same
        /// Explain control.
        /// </summary>
        protected override void InitializeAction()
        {
            // Lookups come before any subscription because lines such as this.StockQtyInTime.Click
            // dereference these fields. A field left unassigned there would throw
            // NullReferenceException.
            this.BillType = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillType");
            this.DefaultQty = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.GridType = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.DoubleUnit = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            this.Costing = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("Costing");
            this.IfMultiCode = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            this.PrintOrder = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.UseCostPrice = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("UseCostPrice");
            this.FromBillNumberID = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("FromBillNumberID");
            this.costsale = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("costsale");
            this.Checke = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.VipCardNote = base.GetControl<global::Galbenia.Windows.Controls.Label>("VipCardNote");
            this.BillAssistant = base.GetControl<global::Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<global::Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.StockQtyInTime = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.btnExplain = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnExplain");
            this.btnBillLog = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnBillCustom = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.RefreshVirtualStock = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("RefreshVirtualStock");
            this.DeleteIsQtyZero = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<global::Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Employee = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Subsite = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Department = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.StockOut = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
            this.StockIn = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
            this.Currency = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            this.Explain = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.pnlList = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("customPanel");
            this.pgcontrol = base.GetControl<global::Galbenia.Windows.Controls.PageControl>("pgcontrol");
            this.Grid = base.GetControl<global::CarpaClient.Controls.FXGrid>("Grid");
            
            //列
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            // Grid's columns are fetched by name and held only as locals, never stored in fields.
            // The first selector column sends both ShortcutPress and DoubleClick to
            // doViewOutSerial and GetDisplayText to doGetSNDisplayText. Selector columns 2 and 3
            // get separate change handlers, 4 and 5 share doPtypeChange, and 6 goes to
            // doItemChange.
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn2 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn3 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn4 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn5 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn6 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            // xWNumberColumn and xWNumberColumn4 both send DoubleClick to doQtyDblClick, but their
            // changes go to different methods, doMQtyChange and doQtyChange. Columns 2, 3, 5, 6
            // and 7 each map one Change to doMPriceChange, doTotalChange, doPriceChange,
            // doUnitRateChange and doNQtyChange respectively.
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn2 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn3 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn4 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn5 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn6 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn7 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            // The row-delete column's Click is its only subscription and carries
            // RowDeleteColumnClickEventArgs to onRowDelete.
            global::Galbenia.Windows.Controls.RowDeleteColumn rowDeleteColumn = base.GetControl<global::Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");

            this.SerialPanel = base.GetControl<global::Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<global::Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.sumgrid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("sumgrid");
            this.UserCodeOrFullName = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<global::Galbenia.Windows.Controls.Button>("QueryPtype");
            this.btnPrint = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<global::Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            this.printSerialAction = base.GetControl<global::Galbenia.Windows.Controls.ReportAction>("printSerialAction");
            this.SerialPrintNum = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadDeliveryBill = base.GetControl<global::Galbenia.Windows.Controls.Button>("LoadDeliveryBill");
            this.LoadAuditBill = base.GetControl<global::Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.VaildataSave = base.GetControl<global::Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = base.GetControl<global::Galbenia.Windows.Controls.CloseButton>("btnClose");
            // Every handler below is a delegate bound to this one action object. If base.Action
            // were replaced after InitializeAction, the subscriptions would still call the old
            // instance, and the Pack property above would read from the new one.
            DeliveryCheckBillAction deliveryCheckBillAction = (DeliveryCheckBillAction)base.Action;
            // The form's own Change goes to doFormChange, separate from the doDataChange handler
            // used by header and grid edits.
            base.Change += new global::System.EventHandler(deliveryCheckBillAction.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
            base.Closing += new global::System.EventHandler<global::System.ComponentModel.CancelEventArgs>(deliveryCheckBillAction.doFormClose);
            // Loaded is routed to doFormLoaded; the other handlers are attached in the same pass.
            base.Loaded += new global::System.EventHandler(deliveryCheckBillAction.doFormLoaded);
            // Menu item clicks each map to one action method; these lines read the fields assigned
            // above.
            this.StockQtyInTime.Click += new global::System.EventHandler(deliveryCheckBillAction.doStockInTimeQty);
            this.ShowHeadDetail.Click += new global::System.EventHandler(deliveryCheckBillAction.doShowHeadDetail);
            this.btnExplain.Click += new global::System.EventHandler(deliveryCheckBillAction.doBtnExplain);
            this.btnBillLog.Click += new global::System.EventHandler(deliveryCheckBillAction.dobtnBillLog);
            this.btnUpFile.Click += new global::System.EventHandler(deliveryCheckBillAction.DoUpFile);
            this.btnPrintRecord.Click += new global::System.EventHandler(deliveryCheckBillAction.dobtnPrintRecord);
            this.btnBillCustom.Click += new global::System.EventHandler(deliveryCheckBillAction.doBillCustom);
            this.btnSendMessage.Click += new global::System.EventHandler(deliveryCheckBillAction.doSendMessage);
            this.RefreshVirtualStock.Click += new global::System.EventHandler(deliveryCheckBillAction.RefreshVirtualStock);
            this.DeleteIsQtyZero.Click += new global::System.EventHandler(deliveryCheckBillAction.DoDeleteIsQtyZero);
            ((global::Galbenia.Windows.Controls.EditBase)this.BillDate).Change += new global::System.EventHandler(deliveryCheckBillAction.doDataChange);
            ((global::Galbenia.Windows.Controls.EditBase)this.BillCode).Change += new global::System.EventHandler(deliveryCheckBillAction.doDataChange);
            ((global::Galbenia.Windows.Controls.EditBase)this.Employee).Change += new global::System.EventHandler(deliveryCheckBillAction.doEtypeChange);
            ((global::Galbenia.Windows.Controls.EditBase)this.Subsite).Change += new global::System.EventHandler(deliveryCheckBillAction.doStypeChange);
            ((global::Galbenia.Windows.Controls.EditBase)this.Department).Change += new global::System.EventHandler(deliveryCheckBillAction.doDataChange);
            ((global::Galbenia.Windows.Controls.EditBase)this.StockOut).Change += new global::System.EventHandler(deliveryCheckBillAction.doKtypeChangeNew);
            ((global::Galbenia.Windows.Controls.EditBase)this.StockIn).Change += new global::System.EventHandler(deliveryCheckBillAction.doKtypeChangeNew);
            ((global::Galbenia.Windows.Controls.EditBase)this.Currency).Change += new global::System.EventHandler(deliveryCheckBillAction.CurrencyChange);
            ((global::Galbenia.Windows.Controls.EditBase)this.Explain).Change += new global::System.EventHandler(deliveryCheckBillAction.doExpDataChange);
            ((global::Galbenia.Windows.Controls.TextEditBase)this.Explain).EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(deliveryCheckBillAction.doExpEnterPress);
            ((global::Galbenia.Windows.Controls.EditBase)this.Comment).Change += new global::System.EventHandler(deliveryCheckBillAction.doComDataChange);
            ((global::Galbenia.Windows.Controls.TextEditBase)this.Comment).EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(deliveryCheckBillAction.doComEnterPress);
            ((global::Galbenia.Windows.Controls.PageControlBase)this.pgcontrol).Selected += new global::System.EventHandler(deliveryCheckBillAction.doPageControlSelected);
            ((global::Galbenia.Windows.Controls.DataGrid)this.Grid).CellRendering += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(deliveryCheckBillAction.doCellRendering);
            ((global::Galbenia.Windows.Controls.DataGrid)this.Grid).NewRecord += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(deliveryCheckBillAction.doNewRecord);
            ((global::Galbenia.Windows.Controls.DataGrid)this.Grid).CellBeginEdit += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(deliveryCheckBillAction.doGridCellBeginEdit);
            ((global::Galbenia.Windows.Controls.DataGrid)this.Grid).RowDoubleClick += new global::System.EventHandler(deliveryCheckBillAction.doDisplayRowSerial);
            ((global::Galbenia.Windows.Controls.DataGrid)this.Grid).SelectionBeforeChanged += new global::System.EventHandler(deliveryCheckBillAction.doSelectionBeforeChangedTwo);
            ((global::Galbenia.Windows.Controls.DataGrid)this.Grid).Change += new global::System.EventHandler(deliveryCheckBillAction.doDataChange);
            ((global::Galbenia.Windows.Controls.DataGrid)this.Grid).SelectionChanged += new global::System.EventHandler(deliveryCheckBillAction.doLoadSerial);

            ((global::Galbenia.Windows.Controls.SelectorColumn)xWSelectorColumn).ShortcutPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(deliveryCheckBillAction.doViewOutSerial);
            ((global::Galbenia.Windows.Controls.TextColumnBase)xWSelectorColumn).GetDisplayText += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(deliveryCheckBillAction.doGetSNDisplayText);
            ((global::Galbenia.Windows.Controls.SelectorColumn)xWSelectorColumn).DoubleClick += new global::System.EventHandler<global::Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(deliveryCheckBillAction.doViewOutSerial);
            ((global::Galbenia.Windows.Controls.Column)xWSelectorColumn2).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doGridStypeStockChange);
            ((global::Galbenia.Windows.Controls.Column)xWSelectorColumn3).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doGridInStockChange);
            ((global::Galbenia.Windows.Controls.Column)xWSelectorColumn4).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doPtypeChange);
            ((global::Galbenia.Windows.Controls.Column)xWSelectorColumn5).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doPtypeChange);
            ((global::Galbenia.Windows.Controls.Column)xWSelectorColumn6).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doItemChange);
            ((global::Galbenia.Windows.Controls.Column)xWNumberColumn).DoubleClick += new global::System.EventHandler(deliveryCheckBillAction.doQtyDblClick);
            ((global::Galbenia.Windows.Controls.Column)xWNumberColumn).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doMQtyChange);
            ((global::Galbenia.Windows.Controls.Column)xWNumberColumn2).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doMPriceChange);
            ((global::Galbenia.Windows.Controls.Column)xWNumberColumn3).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doTotalChange);
            ((global::Galbenia.Windows.Controls.Column)xWNumberColumn4).DoubleClick += new global::System.EventHandler(deliveryCheckBillAction.doQtyDblClick);
            ((global::Galbenia.Windows.Controls.Column)xWNumberColumn4).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doQtyChange);
            ((global::Galbenia.Windows.Controls.Column)xWNumberColumn5).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doPriceChange);
            ((global::Galbenia.Windows.Controls.Column)xWNumberColumn6).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doUnitRateChange);
            ((global::Galbenia.Windows.Controls.Column)xWNumberColumn7).Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(deliveryCheckBillAction.doNQtyChange);
            // A click in the delete column is handed to onRowDelete with the row's event data.
            rowDeleteColumn.Click += new global::System.EventHandler<global::Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(deliveryCheckBillAction.onRowDelete);
            ((global::Galbenia.Windows.Controls.TextEditBase)this.QueryFilter).EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(deliveryCheckBillAction.doMultQueryPtype);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)this.QueryPtype).Click += new global::System.EventHandler(deliveryCheckBillAction.doMultQueryPtype);
            // acReport gets three callbacks for the bill print: master data, detail list and
            // report style.
            this.acReport.GetMasterData += new global::System.EventHandler<global::Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(deliveryCheckBillAction.doGetReportMasterData);
            this.acReport.InitDetailList += new global::System.EventHandler<global::Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(deliveryCheckBillAction.doInitReportDetailList);
            this.acReport.InitReportStyle += new global::System.EventHandler<ReportInitStyleEventArgs>(deliveryCheckBillAction.DoInitReportStyle);
            // printSerialAction gets master-data and detail-list callbacks of its own, kept apart
            // from acReport's so the serial print draws on different methods.
            this.printSerialAction.GetMasterData += new global::System.EventHandler<global::Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(deliveryCheckBillAction.doGetSerialReportMasterData);
            this.printSerialAction.InitDetailList += new global::System.EventHandler<global::Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(deliveryCheckBillAction.doInitSerialReportDetailList);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)this.LoadDeliveryBill).Click += new global::System.EventHandler(deliveryCheckBillAction.doLoadDeliveryBill);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)this.LoadAuditBill).Click += new global::System.EventHandler(deliveryCheckBillAction.doLoadAuditBill);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)this.VaildataSave).Click += new global::System.EventHandler(deliveryCheckBillAction.doVaildata);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnQueryAtype).Click += new global::System.EventHandler(deliveryCheckBillAction.doQueryAuditAtype);
        }
    }
}
