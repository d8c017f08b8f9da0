/*
 * Connects a repair-receive bill entry form to RepairReceiveBillAction. InitializeAction first
 * resolves every named control: hidden setting fields, header editors, the bill-assistant menu
 * items, the detail grid and six of its columns, and the query, audit, print and draft buttons. It
 * then casts Action and subscribes each event to an action method. Many header fields and the grid
 * share doDataChange, while Subsite, Btype, Employee, Stock, Currency, Explain and Comment each
 * get their own handlers. The form keeps no state beyond these control references, and all
 * behaviour sits in the action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Utils;
namespace CarpaClient.Vch
{
    public class RepairReceiveBillForm : Form
    {
        /// <summary>
        /// Hidden fields carry values that are not displayed. This class only fetches them and
        /// never reads or writes their values.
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
        internal HiddenField ifyearbill;
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        /// <summary>
        /// BillAssistant and pmDropDown hold the bill-assistant drop-down. InitializeAction wires
        /// each of the menu items declared below to its own action command.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem LoadDiyDraft;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        /// <summary>
        /// These are the header editors of the bill. Denominated and ExchangeRate are fetched but
        /// get no change handler in this class.
        /// </summary>
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Stock;
        internal DropDownEdit Currency;
        internal TextEdit ExchangeRate;
        internal TextEdit LinkMan;
        internal TextEdit LinkTel;
        internal TextEdit LinkAddr;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// Grid holds the detail lines. Its columns are not kept as fields; they are looked up as
        /// locals in InitializeAction.
        /// </summary>
        internal FXGrid Grid;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal DropDownEdit SerialPrintNum;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        /// <summary>
        /// btnClose is fetched but given no handler here, while the form's own Closing event is
        /// routed to doFormClose.
        /// </summary>
        internal CloseButton btnClose;

        /// <summary>
        /// Empty; every lookup and subscription is done in InitializeAction.
        /// </summary>
        public RepairReceiveBillForm()
        {
        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this wiring, so debugging starts in the
        /// action handlers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each control is fetched by a string that matches its field name, so renaming a
            // control in the layout also means changing the string here.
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
            UserConfig = GetControl<HiddenField>("UserConfig");
            ifyearbill = GetControl<HiddenField>("ifyearbill");
            Checke = GetControl<TextLabel>("Checke");
            UpdateE = GetControl<TextLabel>("UpdateE");
            Checker = GetControl<TextLabel>("Checker");
            BillAssistant = GetControl<XWMenuButton>("BillAssistant");
            pmDropDown = GetControl<PopupMenu>("pmDropDown");
            ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            btnBillLog = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            LoadDiyDraft = GetControl<Galbenia.Windows.Controls.MenuItem>("LoadDiyDraft");
            btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            FlowPanelParent = GetControl<VPanel>("FlowPanelParent");
            FlowPanel = GetControl<FlowPanel>("FlowPanel");
            BillDate = GetControl<DateEdit>("BillDate");
            BillCode = GetControl<TextEdit>("BillCode");
            Subsite = GetControl<XWSelectorEdit>("Subsite");
            Btype = GetControl<XWSelectorEdit>("Btype");
            Denominated = GetControl<XWSelectorEdit>("Denominated");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Department = GetControl<XWSelectorEdit>("Department");
            Stock = GetControl<XWSelectorEdit>("Stock");
            Currency = GetControl<DropDownEdit>("Currency");
            ExchangeRate = GetControl<TextEdit>("ExchangeRate");
            LinkMan = GetControl<TextEdit>("LinkMan");
            LinkTel = GetControl<TextEdit>("LinkTel");
            LinkAddr = GetControl<TextEdit>("LinkAddr");
            Explain = GetControl<XWSelectorEdit>("Explain");
            Comment = GetControl<XWSelectorEdit>("Comment");
            pnlList = GetControl<VPanel>("pnlList");
            customPanel = GetControl<VPanel>("customPanel");
            Grid = GetControl<FXGrid>("Grid");
            // These six grid columns are found by generated names and held only as locals. Their
            // event subscriptions further down are the only link this class keeps to them.
            SelectorColumn errorDescriptionColumn = GetControl<SelectorColumn>("__卍Grid卍selectorColumn1");
            SelectorColumn employeeColumn = GetControl<SelectorColumn>("__卍Grid卍selectorColumn2");
            XWNumberColumn qtyColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn unitRateColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn nQtyColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWDynamicColumn dynamicColumn = GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<TextEdit>("QueryFilter");
            QueryPtype = GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            acReport = GetControl<ReportAction>("acReport");
            SerialPrintNum = GetControl<DropDownEdit>("SerialPrintNum");
            LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            btnClose = GetControl<CloseButton>("btnClose");

            // The cast throws InvalidCastException unless Action is a RepairReceiveBillAction or a
            // subclass. Every handler below is a member of that action, and all lookups above must
            // complete before any subscription.
            RepairReceiveBillAction action = (RepairReceiveBillAction)Action;
            // Form-level change and closing are routed to the action alongside the control events
            // below.
            Change += action.doFormChange;
            Closing += action.doFormClose;

            // Each bill-assistant menu item gets a single handler. LoadDiyDraft is routed to
            // doLoadSale, whose name does not match the item, so searching for the item's name
            // will not lead to its logic.
            ShowHeadDetail.Click += action.doShowHeadDetail;
            modifyBill.Click += action.doModiBill;
            RedWord.Click += action.doRedWord;
            btnBillLog.Click += action.dobtnBillLog;
            btnUpFile.Click += action.DoUpFile;
            btnPrintRecord.Click += action.dobtnPrintRecord;
            LoadDiyDraft.Click += action.doLoadSale;
            btnAddPrintCount.Click += action.doAddPrintCount;
            btnBillCustom.Click += action.doBillCustom;
            btnSendMessage.Click += action.doSendMessage;

            // Plain header fields share doDataChange, while Subsite, Btype, Employee and Stock
            // each get their own change handler. Department is a selector like those, yet it uses
            // the shared handler.
            BillDate.Change += action.doDataChange;
            BillCode.Change += action.doDataChange;
            Subsite.Change += action.doStypeChange;
            Btype.Change += action.doBtypeChange;
            Employee.Change += action.doEtypeChange;
            Department.Change += action.doDataChange;
            Stock.Change += action.doKtypeChange;
            Currency.Change += action.CurrencyChange;
            LinkMan.Change += action.doDataChange;
            LinkTel.Change += action.doDataChange;
            LinkAddr.Change += action.doDataChange;
            // Explain and Comment each pair a change handler with an Enter-key handler, so
            // pressing Enter in them runs separate code from editing their value.
            Explain.Change += action.doExpDataChange;
            Explain.EnterPress += action.doExpEnterPress;
            Comment.Change += action.doComDataChange;
            Comment.EnterPress += action.doComEnterPress;

            // Grid edits go to the same doDataChange used by the header fields, so a grid change
            // and a header change reach the action through one method.
            Grid.NewRecord += action.doNewRecord;
            Grid.CellBeginEdit += action.doGridCellBeginEdit;
            Grid.RowDoubleClick += action.doDisplayRowSerial;
            Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            Grid.Change += action.doDataChange;

            // Both selector columns are wired the same way: the column button, the Enter key and a
            // choice made in the selector each reach a separate handler, giving three entry points
            // per column.
            errorDescriptionColumn.ButtonClick += action.doGetErrDesInit;
            errorDescriptionColumn.EnterPress += action.doSelectErrDesEnterPress;
            errorDescriptionColumn.SelectorSelected += action.doErrDesSelected;
            employeeColumn.ButtonClick += action.doGetEtypeInit;
            employeeColumn.EnterPress += action.doSelectEtypeEnterPress;
            employeeColumn.SelectorSelected += action.doEtypeSelected;
            // Each of the three number columns gets its own change handler, so edits to qtyColumn,
            // unitRateColumn and nQtyColumn run distinct code.
            qtyColumn.Change += action.doQtyChange;
            unitRateColumn.Change += action.doUnitRateChange;
            nQtyColumn.Change += action.doNQtyChange;
            // The handler name mentions a sale bill action, but the delegate is still taken from
            // the cast RepairReceiveBillAction, so it is a member of that class.
            dynamicColumn.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;

            // Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype, so
            // both paths lead to the same query code.
            QueryFilter.EnterPress += action.doMultQueryPtype;
            QueryPtype.Click += action.doMultQueryPtype;
            auditBill.Click += action.DoChechBill;
            auditBillProcess.Click += action.DoChechBillProcess;
            // acReport gets its print data through two callbacks, InitDetailList and
            // GetMasterData, and the action answers both.
            acReport.InitDetailList += action.doInitReportDetailList;
            acReport.GetMasterData += action.doGetReportMasterData;
            LoadAuditBill.Click += action.doLoadAuditBill;
            LoadDraft.Click += action.doLoadDraft;
            // VaildataDraft and VaildataSave share doVaildata. That handler receives both clicks
            // and can tell them apart only through its sender argument or other form state.
            VaildataDraft.Click += action.doVaildata;
            VaildataSave.Click += action.doVaildata;
        }
    }
}
