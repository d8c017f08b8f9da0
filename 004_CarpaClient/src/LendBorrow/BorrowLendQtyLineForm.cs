/*
 * Looks up a report grid, a print button, a report action and two buttons by name. It then wires
 * the grid's row double-click and Enter-key events, and the search and detail clicks, to a
 * BorrowLendQtyLineAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.LendBorrow
{
	#region 借货成交统计表单
	
	/// <summary>
	/// 借货成交统计表单
	/// </summary>
	public class BorrowLendQtyLineForm : Galbenia.Windows.Controls.Form
	{
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal ReportAction acReport;
		internal Button btnSearch;
		internal Button btnDetail;

		protected override void InitializeAction()
		{
			grid = GetControl<XWGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			acReport = GetControl<ReportAction>("acReport");
			btnSearch = GetControl<Button>("btnSearch");
			btnDetail = GetControl<Button>("btnDetail");
			BorrowLendQtyLineAction action = (BorrowLendQtyLineAction)Action;
			// A double-click and an Enter press on a row go to two separate handlers.
			grid.RowDoubleClick += action.doRowDbClick;
			grid.RowEnterPress += action.doRowEnterPress;
			btnSearch.Click += action.doSearch;
			btnDetail.Click += action.doDetail;
		}
	}
	
	#endregion
}
