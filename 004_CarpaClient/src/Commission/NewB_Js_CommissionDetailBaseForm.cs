/*
 * Binds labels, a grid, a print button, a ReportAction and a spacer by name. It routes form
 * loading, grid double-click, data binding, hover and two buttons to
 * NewB_Js_CommissionDetailBaseAction. The labels, print button, report action and spacer are only
 * fetched, so any changes to them happen in the action's handlers.
 */
using System;

namespace CarpaClient.Commission
{
	/// <summary>
	/// 佣金明细基础表单
	/// </summary>
	public class NewB_Js_CommissionDetailBaseForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblReport;
		internal Galbenia.Windows.Controls.Label NqtyLbl;
		internal Galbenia.Windows.Controls.Label Nqty;
		internal Galbenia.Windows.Controls.Label lblCostPrice;
		internal Galbenia.Windows.Controls.Label lblCostTotal;
		internal Galbenia.Windows.Controls.Label lblData;
		/// <summary>
		/// The grid field is typed CarpaClient.Controls.RFGrid, a control from this client's own
		/// namespace rather than the Galbenia set, and GetControl is asked for that type.
		/// </summary>
		internal CarpaClient.Controls.RFGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		/// <summary>
		/// tReport is a ReportAction kept in a field but given no handler here.
		/// </summary>
		internal Galbenia.Windows.Controls.ReportAction tReport;
		internal Galbenia.Windows.Controls.HSpacer printPannel;

		protected override void InitializeAction()
        {
            lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            NqtyLbl = this.GetControl<Galbenia.Windows.Controls.Label>("NqtyLbl");
            Nqty = this.GetControl<Galbenia.Windows.Controls.Label>("Nqty");
            lblCostPrice = this.GetControl<Galbenia.Windows.Controls.Label>("lblCostPrice");
            lblCostTotal = this.GetControl<Galbenia.Windows.Controls.Label>("lblCostTotal");
            lblData = this.GetControl<Galbenia.Windows.Controls.Label>("lblData");
            grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");

            // Loading is the only event here subscribed on the form itself rather than on a
            // control.
            this.Loading += new EventHandler(((NewB_Js_CommissionDetailBaseAction)Action).doLoading);
            grid.RowDoubleClick += new EventHandler(((NewB_Js_CommissionDetailBaseAction)Action).doShowBill);
            // AfterDataBind hands control to the action after the grid has bound its rows.
            grid.AfterDataBind += new EventHandler(((NewB_Js_CommissionDetailBaseAction)Action).doAfterDataBind);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new System.EventHandler(((NewB_Js_CommissionDetailBaseAction)Action).doOrder);
            // __button2 and row double-click share doShowBill.
            this.GetControl<Galbenia.Windows.Controls.Button>("__button2").Click += new System.EventHandler(((NewB_Js_CommissionDetailBaseAction)Action).doShowBill);
            grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(((NewB_Js_CommissionDetailBaseAction)Action).RowMouseEnter);
        }
    }
}
