/*
 * Binds a grid, print button, report action, spacer and three buttons by name, then wires the
 * grid's RowDoubleClick and the three buttons' Click events to FixedassetscardHistoryAction
 * handlers.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Account;

namespace CarpaClient.Account
{
    public class FixedassetscardHistoryForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal HSpacer printPannel;
        internal Button btnShowBill;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            // __button1 and __button2 stay locals, looked up around btnShowBill; only their Click
            // subscriptions, to doRefreshPage and doShowVoucher, tie them to the action.
            Button __button1 = base.GetControl<Button>("__button1");
            this.btnShowBill = base.GetControl<Button>("btnShowBill");
            Button __button2 = base.GetControl<Button>("__button2");
            FixedassetscardHistoryAction action = (FixedassetscardHistoryAction) base.Action;
            this.grid.RowDoubleClick += action.doRowDoubleClick;
            __button1.Click += action.doRefreshPage;
            this.btnShowBill.Click += action.doShowBill;
            __button2.Click += action.doShowVoucher;
        }
    }
}
