/*
 * Stores a chart and two drop-downs. It then sends changes of typeview, an unnamed radio button
 * list and factor to three separate TrendAnalysisChartAction handlers.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Vch
{
	#region 趋势分析图表表单
	
	/// <summary>
	/// 趋势分析图表表单
	/// </summary>
	public class TrendAnalysisChartForm : Galbenia.Windows.Controls.Form
	{
		internal Chart chart;
		internal DropDownEdit typeview;
		internal DropDownEdit factor;

		protected override void InitializeAction()
		{
			chart = GetControl<Chart>("chart");
			typeview = GetControl<DropDownEdit>("typeview");
			// The radio button list is not stored in a field, so only its Change subscription
			// keeps it tied to the action.
			RadioButtonList radioButtonList = GetControl<RadioButtonList>("__radioButtonList1");
			factor = GetControl<DropDownEdit>("factor");
			TrendAnalysisChartAction action = (TrendAnalysisChartAction)Action;
			typeview.Change += action.doType;
			radioButtonList.Change += action.doRadioButtonListChange;
			factor.Change += action.doZoomChange;
		}
	}
	
	#endregion
}
