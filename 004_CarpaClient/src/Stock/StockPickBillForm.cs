/*
 * Connects a bill-entry form's controls to StockPickBillAction. InitializeAction looks up the
 * header editors, hidden fields, the grid and seven of its columns, a serial panel with its own
 * print button and report, and the command buttons. It then casts Action and attaches the action's
 * handlers. Two report actions are bound: acReport uses doGetReportMasterData and
 * doInitReportDetailList, while the second report action uses the serial-specific pair. Most
 * header and grid edits share doDataChange, and row selection reaches the action through two
 * separate events.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;

    public class StockPickBillForm : Form
    {
        internal HiddenField BillNumberId;
        internal HiddenField BillType;
        internal CloseButton btnClose;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal HiddenField UserConfig;
        internal ExpandablePageControl SerialPanel;
        internal DropDownEdit SerialPrintNum;
        internal XWPrintButton SerialPrint;
        internal Run SerialPanelRun;
        internal HiddenField ktypeinfo;
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel BtypeArAp;
        internal Label lblTitle;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Stock;
        internal XWSelectorEdit Comment;
        internal VPanel pnlList;
        internal VPanel customPanel;
        internal Button LoadBill;
        internal Button OrderBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button btnQueryBill;
        internal HiddenField hdnGridReadOnly;
        internal FlowPanel FlowPanel;
        internal VPanel FlowPanelParent;
        internal FXGrid Grid;
        internal HiddenField isini;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.lblTitle = base.GetControl<Label>("lblTitle");
            this.hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
            this.BillType = base.GetControl<HiddenField>("BillType");
            this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            this.BtypeArAp = base.GetControl<TextLabel>("BtypeArAp");
            this.UserConfig = base.GetControl<HiddenField>("UserConfig");
            this.ktypeinfo = base.GetControl<HiddenField>("ktypeinfo");
            this.isini = base.GetControl<HiddenField>("isini");
            this.Checke = base.GetControl<TextLabel>("Checke");
            this.UpdateE = base.GetControl<TextLabel>("UpdateE");
            this.FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.Stock = base.GetControl<XWSelectorEdit>("Stock");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.pnlList = base.GetControl<VPanel>("pnlList");
            this.customPanel = base.GetControl<VPanel>("customPanel");
            this.Grid = base.GetControl<FXGrid>("Grid");
            // The column controls are fetched by full name and kept only as locals, because they
            // are needed just to receive the handlers attached below.
            XWSelectorColumn column = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn column2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            TextColumn column3 = base.GetControl<TextColumn>("__卍Grid卍textColumn1");
            XWSelectorColumn column4 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWSelectorColumn column5 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            XWNumberColumn column6 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            // This row-delete column raises Click with RowDeleteColumnClickEventArgs, which is
            // handled by onRowDelete.
            RowDeleteColumn column7 = base.GetControl<RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            this.SerialPanel = base.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<Run>("SerialPanelRun");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.SerialPrint = base.GetControl<XWPrintButton>("SerialPrint");
            // A second report action, held only as a local, carries the serial report's data
            // handlers and is kept apart from acReport.
            ReportAction reportAction1 = base.GetControl<ReportAction>("__reportAction1");
            this.SerialPrintNum = base.GetControl<DropDownEdit>("SerialPrintNum");
            this.LoadBill = base.GetControl<Button>("LoadBill");
            this.OrderBill = base.GetControl<Button>("OrderBill");
            this.LoadDraft = base.GetControl<Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.btnQueryBill = base.GetControl<Button>("btnQueryBill");
            this.btnClose = base.GetControl<CloseButton>("btnClose");

            // Every subscription below depends on this cast, which throws InvalidCastException if
            // Action holds another type.
            StockPickBillAction action = (StockPickBillAction) this.Action;
            // BillDate, BillCode, Department and the grid's Change event all call doDataChange, so
            // these edits share one path.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.BillCode.Change += new EventHandler(action.doDataChange);
            // Employee and Subsite each go to a dedicated handler instead of the shared
            // doDataChange.
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.Department.Change += new EventHandler(action.doDataChange);
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            // Comment's Change and EnterPress go to separate handlers, so an edit and a confirming
            // Enter key are handled apart.
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            // Selection goes to doSelectionBeforeChanged through SelectionBeforeChanged and to
            // doLoadSerial through SelectionChanged, while a row double-click calls
            // doDisplayRowSerial.
            this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            this.Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
            this.Grid.Change += new EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new EventHandler(action.doLoadSerial);
            column.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            column2.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            // The text column reports edits to doGoodsNumberChange, which is separate from the
            // handlers of the selector columns.
            column3.Change += new EventHandler<ColumnChangeEventArgs>(action.doGoodsNumberChange);
            column4.Change += new EventHandler<ColumnChangeEventArgs>(action.doItemChange);
            // column5 binds doViewOutSerial to both ShortcutPress and DoubleClick, so a shortcut
            // key and a double-click take the same path. GetDisplayText lets doGetSNDisplayText
            // supply the text shown in the cell.
            column5.ShortcutPress += new EventHandler<SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            column5.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            column5.DoubleClick += new EventHandler<SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            column6.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            column7.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.onRowDelete);
            this.acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // The local report action pulls its master data and detail list from the serial
            // handlers, not from the ones acReport uses.
            reportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            reportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            // LoadBill, OrderBill, LoadDraft, VaildataDraft and btnQueryBill each map to one
            // distinct handler on the action.
            this.LoadBill.Click += new EventHandler(action.ImportSaleBill);
            this.OrderBill.Click += new EventHandler(action.OrderGrid);
            this.LoadDraft.Click += new EventHandler(action.doLoadDraft);
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
            this.btnQueryBill.Click += new EventHandler(action.doFinishBill);
        }
    }
}
