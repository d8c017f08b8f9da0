/*
 * Gathers report and date labels, an RFGrid from CarpaClient.Controls, the print controls and
 * btnPre. It then hooks the form's Loading event, two grid row events and the button's click to a
 * PTypeSaleDistributingDetailAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
	#region 商品售价分布明细表单
	
	/// <summary>
	/// 商品售价分布明细表单
	/// </summary>
	public class PTypeSaleDistributingDetailForm : Galbenia.Windows.Controls.Form
	{
		internal Label lblReport;
		internal Label lblStartDate;
		internal Label lblendDate;
		internal CarpaClient.Controls.RFGrid grid;
		internal XWPrintButton btnPrint;
		internal ReportAction tReport;
		internal HSpacer printPannel;
		internal Button btnPre;

		protected override void InitializeAction()
		{
			lblReport = GetControl<Label>("lblReport");
			lblStartDate = GetControl<Label>("lblStartDate");
			lblendDate = GetControl<Label>("lblendDate");
			grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			tReport = GetControl<ReportAction>("tReport");
			printPannel = GetControl<HSpacer>("printPannel");
			btnPre = GetControl<Button>("btnPre");
			PTypeSaleDistributingDetailAction action = (PTypeSaleDistributingDetailAction)Action;
			// Loading is subscribed on the form itself, so doLoading runs as part of the form's
			// loading.
			Loading += action.doLoading;
			// A row double-click and btnPre's click share doShowBill, so both paths reach one
			// handler.
			grid.RowDoubleClick += action.doShowBill;
			grid.RowMouseEnter += action.doRowMouseEnter;
			btnPre.Click += action.doShowBill;
		}
	}
	
	#endregion
}
