/*
 * Looks up a commission detail form's hidden field, labels, panel, RFGrid, print button,
 * ReportAction and spacer by control name. It then hands the form's Loading event, grid row events
 * and an unnamed button's Click to a NewJ_Js_CommissionDetailBaseAction. It subscribes to Loading
 * rather than Loaded, and it attaches no handler to tReport.
 */
namespace CarpaClient.Commission
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;
    using System.Windows;

    public class NewJ_Js_CommissionDetailBaseForm : Form
    {
        internal HiddenField TypeField;
        internal Label lblReport;
        internal HPanel HPanel;
        internal Label lblData;
        internal RFGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction tReport;
        internal HSpacer printPannel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.TypeField = base.GetControl<HiddenField>("TypeField");
            this.lblReport = base.GetControl<Label>("lblReport");
            this.HPanel = base.GetControl<HPanel>("HPanel");
            this.lblData = base.GetControl<Label>("lblData");
            this.grid = base.GetControl<RFGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<ReportAction>("tReport");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            // __button1 is held only in a local. Its Click shares doShowBill with the grid's row
            // double-click.
            Button button_button1 = base.GetControl<Button>("__button1");
            // The cast throws InvalidCastException if Action is another type.
            NewJ_Js_CommissionDetailBaseAction action = (NewJ_Js_CommissionDetailBaseAction) this.Action;
            base.Loading += new EventHandler(action.doLoading);
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
            button_button1.Click += new EventHandler(action.doShowBill);
        }
    }
}
