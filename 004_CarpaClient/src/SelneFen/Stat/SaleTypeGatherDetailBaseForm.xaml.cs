/*
 * Wires the sale-type gather detail form to a SaleTypeGatherDetailBaseAction. InitializeAction
 * looks up fourteen named controls and stores them in the partial class's fields: four hidden
 * fields, two labels, an RFGrid, a print button, a ReportAction and five buttons. It then routes
 * four grid events, the report's master-data request and five button clicks to the action's
 * handlers. The lookups must come first because the grid and tReport subscriptions read those
 * fields.
 */
using CarpaClient.Stat;
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using SelneFen.Controls;

namespace SelneFen.Stat
{
    public partial class SaleTypeGatherDetailBaseForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // The four hidden fields are only stored in fields and get no handlers in this method.
            this.userCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");
            this.fullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullName");
            this.billType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.inputType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("inputType");
            this.lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.lblData = this.GetControl<Galbenia.Windows.Controls.Label>("lblData");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.btnRed = this.GetControl<Galbenia.Windows.Controls.Button>("btnRed");
            this.btnShowBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
            this.btnBillType = this.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
            this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.btnOrder = this.GetControl<Galbenia.Windows.Controls.Button>("btnOrder");
            // The cast throws InvalidCastException unless Action is a
            // SaleTypeGatherDetailBaseAction.
            SaleTypeGatherDetailBaseAction __action = (SaleTypeGatherDetailBaseAction)Action;
            this.grid.SummaryLoaded += new EventHandler(__action.doSummaryLoaded);
            // doShowBill is reached both from NonNextLayerDoubleClick on the grid and from the
            // btnShowBill click below, so changing it changes both paths.
            this.grid.NonNextLayerDoubleClick += new EventHandler(__action.doShowBill);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(__action.doRowRendering);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            // tReport must be assigned above before this subscription, otherwise the += would
            // dereference a null field.
            this.tReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(__action.doGetReportMasterData);
            this.GetControl<Galbenia.Windows.Controls.Button>("btnRed").Click += new EventHandler(__action.doRed);
            this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill").Click += new EventHandler(__action.doShowBill);
            this.GetControl<Galbenia.Windows.Controls.Button>("btnBillType").Click += new EventHandler(__action.doBillType);
            this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter").Click += new EventHandler(__action.doFilter);
            this.GetControl<Galbenia.Windows.Controls.Button>("btnOrder").Click += new EventHandler(__action.doOrder);
        }
    }
}
