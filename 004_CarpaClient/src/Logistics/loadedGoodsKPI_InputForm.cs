/*
 * Fetches the scheme, date and selector controls by name into fields, then casts the form's action
 * to loadedGoodsKPI_InputAction and wires a single confirm button to it.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Logistics
{
	/// <summary>
	/// 出库实物量分析表报表
	/// </summary>
	public class loadedGoodsKPI_InputForm : Form
	{
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal HPanel stypePanel;
		internal XWSelectorEdit stypeFullName;
		internal Button defaultScheme;

		protected override void InitializeAction()
		{
			this.schemePanel = this.GetControl<VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Button>("delectScheme");
			this.showScheme = this.GetControl<SpeedButton>("showScheme");
			this.startdate = this.GetControl<DateEdit>("startdate");
			this.enddate = this.GetControl<DateEdit>("enddate");
			this.stypePanel = this.GetControl<HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
			this.defaultScheme = this.GetControl<Button>("defaultScheme");
			//添加事件
			var action = (loadedGoodsKPI_InputAction)this.Action;
			// The confirm button is found by its generated name and held only in a local, so no
			// field refers to it after setup.
			var __button1 = this.GetControl<Button>("__button1");
			__button1.Click += action.doConfirm;
		}
	}
}
