/*
 * Connects a report-style detail form to a CommissionGatherDetailBaseAction. It stores two hidden
 * fields, two labels, an RFGrid, a print button, a ReportAction and two buttons by control name.
 * It then subscribes the action to the form's Loaded event, grid rendering and row events, report
 * master-data requests and button clicks. Each grid event, with its own argument type, goes to a
 * separate action method.
 */
namespace CarpaClient.Commission
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;
    using System.Windows;

    public class CommissionGatherDetailBaseForm : Form
    {
        internal HiddenField TypeField;
        internal HiddenField inputType;
        internal Label lblReport;
        internal Label lblData;
        internal RFGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction tReport;
        internal Button btnShowBill;
        internal Button btnOrder;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.TypeField = base.GetControl<HiddenField>("TypeField");
            this.inputType = base.GetControl<HiddenField>("inputType");
            this.lblReport = base.GetControl<Label>("lblReport");
            this.lblData = base.GetControl<Label>("lblData");
            this.grid = base.GetControl<RFGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            // tReport is fetched like any control. It raises GetMasterData with
            // ReportGetMasterDataEventArgs, which doGetReportMasterData handles.
            this.tReport = base.GetControl<ReportAction>("tReport");
            this.btnShowBill = base.GetControl<Button>("btnShowBill");
            this.btnOrder = base.GetControl<Button>("btnOrder");
            CommissionGatherDetailBaseAction action = (CommissionGatherDetailBaseAction) this.Action;
            base.Loaded += new EventHandler(action.doFormLoade);
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
            // Row double-click and btnShowBill's Click both route to doShowBill, so a change there
            // affects both paths.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(action.doGetGridRowNo);
            // AfterDataBind is handled by the method named doGridBeforeDataBind. The event it is
            // attached to, not the method's name, decides when it runs.
            this.grid.AfterDataBind += new EventHandler(action.doGridBeforeDataBind);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.tReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.btnShowBill.Click += new EventHandler(action.doShowBill);
            this.btnOrder.Click += new EventHandler(action.doOrder);
        }
    }
}
