/*
 * Wires the controls of a bill form to PosAllotApplyBillAction. InitializeAction first fetches
 * each control by name with GetControl and keeps most of them in internal fields: hidden state
 * fields, header editors, the grid, its columns, the report action and the command buttons. It
 * then casts Action and subscribes the action's handlers to events on the form, header, grid,
 * columns, report and buttons. Header edits and grid changes mostly go to doDataChange, while the
 * subsite, employee and stock selectors have their own handlers.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;

    public class PosAllotApplyBillForm : Form
    {
        internal HiddenField BillNumberId;
        internal HiddenField BillState;
        internal HiddenField BillType;
        internal CloseButton btnClose;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWMenuButton btnDropDown;
        internal Button Check;
        internal Button Cancel;
        internal Button VaildataDraft;
        internal Button Rejected;
        internal Button Accept;
        internal TextLabel Checke;
        internal TextLabel Checker;
        internal XWMenuButton CreateAllotBill;
        internal PopupMenu CreateAllotBillDropDown;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal Button AuditBill;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit StockOut;
        internal XWSelectorEdit StockIn;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal MenuItem CreateMoveBill;
        internal MenuItem CreateMoveBjBill;
        internal PopupMenu pmDropDown;
        internal FlowPanel FlowPanel;
        internal VPanel FlowPanelParent;
        internal HiddenField hdnGridReadOnly;
        internal MenuItem ShowHeadDetail;
        internal HiddenField UserConfig;
        internal TextEdit entryCode;
        internal FXGrid Grid;
        internal Button Invalid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            this.BillType = base.GetControl<HiddenField>("BillType");
            this.UserConfig = base.GetControl<HiddenField>("UserConfig");
            this.hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
            this.BillState = base.GetControl<HiddenField>("BillState");
            // Checke and Checker are text labels, separate from the Check button fetched further
            // down.
            this.Checke = base.GetControl<TextLabel>("Checke");
            this.Checker = base.GetControl<TextLabel>("Checker");
            this.btnDropDown = base.GetControl<XWMenuButton>("btnDropDown");
            this.pmDropDown = base.GetControl<PopupMenu>("pmDropDown");
            this.ShowHeadDetail = base.GetControl<MenuItem>("ShowHeadDetail");
            this.FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.StockOut = base.GetControl<XWSelectorEdit>("StockOut");
            this.StockIn = base.GetControl<XWSelectorEdit>("StockIn");
            this.Explain = base.GetControl<XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.entryCode = base.GetControl<TextEdit>("entryCode");
            this.Grid = base.GetControl<FXGrid>("Grid");
            // The four grid columns are fetched by their full control names and held only as
            // locals, since they are needed just to attach the column Change handlers below.
            XWSelectorColumn column = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn column2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn column3 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWNumberColumn column4 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.AuditBill = base.GetControl<Button>("AuditBill");
            this.Accept = base.GetControl<Button>("Accept");
            this.Rejected = base.GetControl<Button>("Rejected");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.Cancel = base.GetControl<Button>("Cancel");
            this.Check = base.GetControl<Button>("Check");
            this.Invalid = base.GetControl<Button>("Invalid");
            this.CreateAllotBill = base.GetControl<XWMenuButton>("CreateAllotBill");
            this.CreateAllotBillDropDown = base.GetControl<PopupMenu>("CreateAllotBillDropDown");
            this.CreateMoveBill = base.GetControl<MenuItem>("CreateMoveBill");
            this.CreateMoveBjBill = base.GetControl<MenuItem>("CreateMoveBjBill");
            this.btnClose = base.GetControl<CloseButton>("btnClose");

            // Every subscription below depends on this cast, which throws InvalidCastException if
            // Action holds another type.
            PosAllotApplyBillAction action = (PosAllotApplyBillAction) this.Action;
            // The form's own Change event also reaches the action, so it sees edits at form level
            // as well as per control.
            this.Change += new EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            // BillDate, BillCode and Department share doDataChange with the grid's Change event,
            // so all of these edits take the same path.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.BillCode.Change += new EventHandler(action.doDataChange);
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.Department.Change += new EventHandler(action.doDataChange);
            // StockOut and StockIn share doKtypeChange, so that handler can tell them apart only
            // through its sender argument.
            this.StockOut.Change += new EventHandler(action.doKtypeChange);
            this.StockIn.Change += new EventHandler(action.doKtypeChange);
            // Explain and Comment each pair a Change handler with an EnterPress handler, so an
            // edit and a confirming Enter key reach the action separately.
            this.Explain.Change += new EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            // entryCode has no Change handler, so only an Enter press in it reaches the action.
            this.entryCode.EnterPress += new EventHandler<EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
            // Row selection reaches the action through two grid events: SelectionBeforeChanged
            // goes to doSelectionBeforeChanged and SelectionChanged goes to doLoadSerial.
            this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            this.Grid.Change += new EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new EventHandler(action.doLoadSerial);
            // The first two selector columns share doPtypeChange; the third goes to doItemChange
            // and the number column to doQtyChange. Each handler receives ColumnChangeEventArgs
            // for the edited cell.
            column.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            column2.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            column3.Change += new EventHandler<ColumnChangeEventArgs>(action.doItemChange);
            column4.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            // The report action asks this form's action for its master data and its detail list
            // through these two events.
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            // Each command button maps to its own handler, and none of these handlers is shared
            // with another control in this method.
            this.AuditBill.Click += new EventHandler(action.doAuditBill);
            this.Accept.Click += new EventHandler(action.doAccept);
            this.Rejected.Click += new EventHandler(action.doRejected);
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
            this.Cancel.Click += new EventHandler(action.doCancel);
            this.Check.Click += new EventHandler(action.doCheck);
            this.Invalid.Click += new EventHandler(action.doInvalid);
        }
    }
}
