/*
 * Connects a large bill-entry form to its StockAllotAction. InitializeAction fetches every control
 * by markup name: hidden fields, header editors, a popup menu, an FXGrid with its typed columns, a
 * serial-number panel, print buttons and report actions. It then attaches one action method to
 * each interesting event. Controls that other code must read later become internal fields. Grid
 * columns, __reportAction1 and similar objects needed only for wiring stay in locals. Several
 * handlers serve more than one event: doDataChange takes four, and other methods are shared by
 * paired columns or buttons. Any change to those handlers therefore affects every control that
 * feeds them.
 */
using System;
namespace CarpaClient.Stock
{
    /// <summary>
    /// Every field is assigned only in InitializeAction, so reading one earlier yields null.
    /// </summary>
    public class StockAllotForm : global::Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The five hidden fields from BillType to hdnGridReadOnly get no handlers here. They are
        /// fetched only so that other code can read or set their values through the form.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField BillType;
        internal global::Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal global::Galbenia.Windows.Controls.HiddenField UserConfig;
        internal global::Galbenia.Windows.Controls.HiddenField Draft;
        internal global::Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        /// <summary>
        /// Checke, UpdateE and Checker are display labels. They are exposed without event wiring.
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextLabel Checke;
        internal global::Galbenia.Windows.Controls.TextLabel UpdateE;
        internal global::Galbenia.Windows.Controls.TextLabel Checker;
        /// <summary>
        /// The menu button and the popup menu are kept as fields, but only the MenuItems beneath
        /// them receive Click handlers below.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal global::Galbenia.Windows.Controls.PopupMenu pmDropDown;
        internal global::Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal global::Galbenia.Windows.Controls.MenuItem btnExplain;
        internal global::Galbenia.Windows.Controls.MenuItem modifyBill;
        internal global::Galbenia.Windows.Controls.MenuItem RedWord;
        internal global::Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal global::Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal global::Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal global::Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal global::Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal global::Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal global::Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        internal global::Galbenia.Windows.Controls.DateEdit BillDate;
        internal global::Galbenia.Windows.Controls.TextEdit BillCode;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit StockOut;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit StockIn;
        internal global::Galbenia.Windows.Controls.CheckBox IsUseCarGo;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal global::Galbenia.Windows.Controls.TextEdit entryCode;
        internal global::Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// Grid is fetched as the project's own CarpaClient.Controls.FXGrid rather than a library
        /// grid. GetControl's type argument must match that control type.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// SerialPanel and SerialPanelRun are only looked up and exposed. No event on them is
        /// subscribed in this method.
        /// </summary>
        internal global::Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        internal global::Galbenia.Windows.Controls.Run SerialPanelRun;
        internal global::Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal global::Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal global::Galbenia.Windows.Controls.Button QueryPtype;
        internal global::Galbenia.Windows.Controls.Button auditBill;
        internal global::Galbenia.Windows.Controls.Button auditBillProcess;
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal global::Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        /// <summary>
        /// acReport is kept as a field, while the other report action, __reportAction1, lives only
        /// in a local. Each gets its own pair of report handlers below.
        /// </summary>
        internal global::Galbenia.Windows.Controls.ReportAction acReport;
        internal global::Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        internal global::Galbenia.Windows.Controls.Button LoadAuditBill;
        internal global::Galbenia.Windows.Controls.Button LoadDraft;
        internal global::Galbenia.Windows.Controls.Button VaildataDraft;
        internal global::Galbenia.Windows.Controls.Button VaildataSave;
        internal global::Galbenia.Windows.Controls.Button btnQueryAtype;
        /// <summary>
        /// btnClose is a CloseButton that gets no handler here.
        /// </summary>
        internal global::Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// DebuggerNonUserCode lets the debugger step over this wiring when Just My Code is on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            // Each lookup string matches the field name it fills. Renaming a control in the markup
            // without changing its string here breaks that link.
            BillType = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillType");
            BillNumberId = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.UserConfig = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("UserConfig");
            Draft = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("Draft");
            hdnGridReadOnly = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            Checke = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Checke");
            UpdateE = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("UpdateE");
            Checker = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Checker");
            BillAssistant = base.GetControl<global::Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            pmDropDown = base.GetControl<global::Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            ShowHeadDetail = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            btnExplain = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnExplain");
            modifyBill = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("modifyBill");
            RedWord = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("RedWord");
            btnBillLog = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            btnUpFile = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            btnPrintRecord = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            btnAddPrintCount = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            btnBillCustom = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            btnSendMessage = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            DeleteIsQtyZero = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            BillDate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("BillDate");
            BillCode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("BillCode");
            Employee = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            Subsite = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            Department = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            StockOut = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
            StockIn = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
            IsUseCarGo = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("IsUseCarGo");
            Explain = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            Comment = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            entryCode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("entryCode");
            customPanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("customPanel");
            Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The grid's columns are fetched under names like __卍Grid卍xWSelectorColumn1 and held
            // only in locals. After their events are wired below, nothing reaches them through
            // this form.
            global::Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            global::Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            global::Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            global::Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            global::Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn5 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            global::Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn6 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            global::Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn7 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn7");
            global::Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = base.GetControl<global::Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            global::Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = base.GetControl<global::Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            global::Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn8 = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn8");
            global::Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = base.GetControl<global::Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            global::Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = base.GetControl<global::Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            global::Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            global::Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            global::Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            global::Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            SerialPanel = base.GetControl<global::Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            SerialPanelRun = base.GetControl<global::Galbenia.Windows.Controls.Run>("SerialPanelRun");
            UserCodeOrFullName = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            QueryFilter = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            QueryPtype = base.GetControl<global::Galbenia.Windows.Controls.Button>("QueryPtype");
            auditBill = base.GetControl<global::Galbenia.Windows.Controls.Button>("auditBill");
            auditBillProcess = base.GetControl<global::Galbenia.Windows.Controls.Button>("auditBillProcess");
            btnPrint = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // __reportAction1 is fetched between the two print buttons and never stored. Its
            // handlers stay attached through the subscriptions made later.
            global::Galbenia.Windows.Controls.ReportAction __reportAction1 = base.GetControl<global::Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            SerialPrint = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            acReport = base.GetControl<global::Galbenia.Windows.Controls.ReportAction>("acReport");
            SerialPrintNum = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            LoadAuditBill = base.GetControl<global::Galbenia.Windows.Controls.Button>("LoadAuditBill");
            LoadDraft = base.GetControl<global::Galbenia.Windows.Controls.Button>("LoadDraft");
            VaildataDraft = base.GetControl<global::Galbenia.Windows.Controls.Button>("VaildataDraft");
            VaildataSave = base.GetControl<global::Galbenia.Windows.Controls.Button>("VaildataSave");
            btnQueryAtype = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnQueryAtype");
            btnClose = base.GetControl<global::Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast throws InvalidCastException if the form's Action is any other type, and no
            // handler is attached in that case. Every subscription below targets this one ac
            // instance.
            StockAllotAction ac = (StockAllotAction)base.Action;
            // Each menu item gets its own Click handler, and none of the eleven items shares one.
            ShowHeadDetail.Click += new System.EventHandler(ac.doShowHeadDetail);
            btnExplain.Click += new System.EventHandler(ac.doBtnExplain);
            modifyBill.Click += new System.EventHandler(ac.doModiBill);
            RedWord.Click += new System.EventHandler(ac.doRedWord);
            btnBillLog.Click += new System.EventHandler(ac.dobtnBillLog);
            btnUpFile.Click += new System.EventHandler(ac.DoUpFile);
            btnPrintRecord.Click += new System.EventHandler(ac.dobtnPrintRecord);
            btnAddPrintCount.Click += new System.EventHandler(ac.doAddPrintCount);
            btnBillCustom.Click += new System.EventHandler(ac.doBillCustom);
            btnSendMessage.Click += new System.EventHandler(ac.doSendMessage);
            DeleteIsQtyZero.Click += new System.EventHandler(ac.DoDeleteIsQtyZero);
            // doDataChange also receives the BillCode, Department and Grid Change events. One
            // handler therefore reacts to four different sources, and it sees which one fired only
            // through the sender argument.
            BillDate.Change += new System.EventHandler(ac.doDataChange);
            BillCode.Change += new System.EventHandler(ac.doDataChange);
            // Employee and Subsite each have a dedicated Change handler instead of the shared
            // doDataChange.
            Employee.Change += new System.EventHandler(ac.doEtypeChange);
            Subsite.Change += new System.EventHandler(ac.doStypeChange);
            Department.Change += new System.EventHandler(ac.doDataChange);
            // The outgoing and incoming stock selectors use different handlers: doKtypeChangeNew
            // and doAllotStockInChange.
            StockOut.Change += new System.EventHandler(ac.doKtypeChangeNew);
            StockIn.Change += new System.EventHandler(ac.doAllotStockInChange);
            IsUseCarGo.Change += new System.EventHandler(ac.doIsUseCarGo);
            Explain.Change += new System.EventHandler(ac.doExpDataChange);
            // Explain subscribes to both Change and EnterPress. EnterPress uses
            // EventHandler<EnterPressEventArgs>, so doExpEnterPress must accept that argument
            // type.
            Explain.EnterPress += new System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(ac.doExpEnterPress);
            Comment.Change += new System.EventHandler(ac.doComDataChange);
            // Comment follows the same pattern as Explain, with its own pair of handlers.
            Comment.EnterPress += new System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(ac.doComEnterPress);
            // entryCode reacts only to Enter and has no Change handler.
            entryCode.EnterPress += new System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(ac.DoEntryCodeEnter);
            // CellRendering, NewRecord and CellBeginEdit each carry their own typed event
            // arguments to the matching action method.
            Grid.CellRendering += new System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(ac.doCellRendering);
            Grid.NewRecord += new System.EventHandler<global::Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(ac.doNewRecord);
            Grid.CellBeginEdit += new System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(ac.doGridCellBeginEdit);
            // A row double-click goes to doDisplayRowSerial. This is the grid-level event,
            // separate from the column-level DoubleClick handlers below.
            Grid.RowDoubleClick += new System.EventHandler(ac.doDisplayRowSerial);
            // The selection events use two different handlers: doSelectionBeforeChangedTwo for
            // SelectionBeforeChanged and doLoadSerial for SelectionChanged.
            Grid.SelectionBeforeChanged += new System.EventHandler(ac.doSelectionBeforeChangedTwo);
            Grid.Change += new System.EventHandler(ac.doDataChange);
            Grid.SelectionChanged += new System.EventHandler(ac.doLoadSerial);
            // The first selector column has three subscriptions. doViewOutSerial serves both
            // ShortcutPress and DoubleClick even though the two events carry different argument
            // types. doGetSNDisplayText is attached to GetDisplayText.
            __卍Grid卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<global::Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(ac.doViewOutSerial);
            __卍Grid卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ac.doGetSNDisplayText);
            __卍Grid卍xWSelectorColumn1.DoubleClick += new System.EventHandler<global::Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(ac.doViewOutSerial);
            // Selector columns 2, 3 and 4 each get a distinct Change handler.
            __卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doGridStypeStockChange);
            __卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doGridInStockChange);
            __卍Grid卍xWSelectorColumn4.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doCargoInfoChange);
            // Selector columns 5 and 6 share doPtypeChange, so edits in either column run the same
            // code.
            __卍Grid卍xWSelectorColumn5.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doPtypeChange);
            __卍Grid卍xWSelectorColumn6.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doPtypeChange);
            __卍Grid卍xWSelectorColumn7.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doItemChange);
            // The two date columns use separate Change handlers.
            __卍Grid卍dateColumn1.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doProduceDateInfoChange);
            __卍Grid卍dateColumn2.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doValidDateChange);
            __卍Grid卍xWSelectorColumn8.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doGoodsNumberChange);
            // The handler is added as a bare method group, so it converts to whatever delegate
            // type BeforeNotifyConfig declares.
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += ac.SaleBillAction_BeforeNotifyConfig;
            // The text column's DoubleClick uses the plain EventHandler, unlike the selector
            // columns' typed DoubleClick.
            __卍Grid卍textColumn1.DoubleClick += new System.EventHandler(ac.selectUnit);
            // Number columns 1 and 2 share doQtyDblClick for double-clicks but have different
            // Change handlers: doMQtyChange and doQtyChange.
            __卍Grid卍xWNumberColumn1.DoubleClick += new System.EventHandler(ac.doQtyDblClick);
            __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doMQtyChange);
            __卍Grid卍xWNumberColumn2.DoubleClick += new System.EventHandler(ac.doQtyDblClick);
            __卍Grid卍xWNumberColumn2.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doQtyChange);
            // Number columns 3 and 4 have only Change handlers, doUnitRateChange and doNQtyChange.
            __卍Grid卍xWNumberColumn3.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doUnitRateChange);
            __卍Grid卍xWNumberColumn4.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.doNQtyChange);
            // Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype. One
            // event passes EnterPressEventArgs and the other plain EventArgs.
            QueryFilter.EnterPress += new System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(ac.doMultQueryPtype);
            QueryPtype.Click += new System.EventHandler(ac.doMultQueryPtype);
            // The two audit buttons use separate handlers, DoChechBill and DoChechBillProcess.
            auditBill.Click += new System.EventHandler(ac.DoChechBill);
            auditBillProcess.Click += new System.EventHandler(ac.DoChechBillProcess);
            // Each report action gets a GetMasterData handler and an InitDetailList handler.
            // __reportAction1 uses doGetReportMasterData and doInitReportDetailListSelf, and
            // acReport uses the serial variants.
            __reportAction1.GetMasterData += new System.EventHandler<global::Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(ac.doGetReportMasterData);
            __reportAction1.InitDetailList += new System.EventHandler<global::Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(ac.doInitReportDetailListSelf);
            acReport.GetMasterData += new System.EventHandler<global::Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(ac.doGetSerialReportMasterData);
            acReport.InitDetailList += new System.EventHandler<global::Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(ac.doInitSerialReportDetailList);
            // LoadAuditBill and LoadDraft each have their own Click handler.
            LoadAuditBill.Click += new System.EventHandler(ac.doLoadAuditBill);
            LoadDraft.Click += new System.EventHandler(ac.doLoadDraft);
            // VaildataDraft and VaildataSave both run doVaildata. Any difference between the two
            // clicks can only come from the sender.
            VaildataDraft.Click += new System.EventHandler(ac.doVaildata);
            VaildataSave.Click += new System.EventHandler(ac.doVaildata);
            btnQueryAtype.Click += new System.EventHandler(ac.doQueryAuditAtype);
        }
    }
}
