/*
 * Takes two date labels and a grid from the form. It sends the grid's row double-clicks and row
 * mouse-enter, plus the click of the button named __button1, to a loadedGoodsKPI_LineAction.
 */
using Galbenia.Windows.Controls;

using SelneFen.Logistics;

namespace CarpaClient.Logistics
{
	#region 装货KPI计算表单
	
	/// <summary>
	/// 装货KPI计算表单
	/// </summary>
	public class loadedGoodsKPI_LineForm : Galbenia.Windows.Controls.Form
	{
		internal Label startdate;
		internal Label enddate;
		internal XWGrid grid;

		protected override void InitializeAction()
		{
			startdate = GetControl<Label>("startdate");
			enddate = GetControl<Label>("enddate");
			grid = GetControl<XWGrid>("grid");
			Button detailButton = GetControl<Button>("__button1");
			loadedGoodsKPI_LineAction action = (loadedGoodsKPI_LineAction)Action;
			// A row double-click and the detail button share doShowDetail, so both paths reach one
			// handler.
			grid.RowDoubleClick += action.doShowDetail;
			grid.RowMouseEnter += action.doRowMouseEnter;
			detailButton.Click += action.doShowDetail;
		}
	}
	
	#endregion
}
