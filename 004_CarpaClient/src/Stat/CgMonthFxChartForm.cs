/*
 * Binds a title label, two panels and three charts, and hooks the RadioChart radio list and the
 * factor drop-down to change handlers on the form's CgMonthFxChartAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
	/// <summary>
	/// 采购月份累计分析图
	/// </summary>
	public class CgMonthFxChartForm : Form
	{
		internal Label lblTitle;
		internal HPanel oPie;
		internal Chart chart;
		internal HPanel mPie;
		internal Chart chart1;
		internal Chart chart2;
		internal RadioButtonList RadioChart;
		internal DropDownEdit factor;

		protected override void InitializeAction()
		{
			this.lblTitle = this.GetControl<Label>("lblTitle");
			this.oPie = this.GetControl<HPanel>("oPie");
			this.chart = this.GetControl<Chart>("chart");
			this.mPie = this.GetControl<HPanel>("mPie");
			this.chart1 = this.GetControl<Chart>("chart1");
			this.chart2 = this.GetControl<Chart>("chart2");
			this.RadioChart = this.GetControl<RadioButtonList>("RadioChart");
			this.factor = this.GetControl<DropDownEdit>("factor");
			//添加事件
			var action = (CgMonthFxChartAction)this.Action;
			// A change of the RadioChart selection calls doRadioButtonListChange, while a change
			// in factor goes to doZoomChange; the charts and panels get no handlers.
			this.RadioChart.Change += action.doRadioButtonListChange;
			this.factor.Change += action.doZoomChange;
		}
	}
}
