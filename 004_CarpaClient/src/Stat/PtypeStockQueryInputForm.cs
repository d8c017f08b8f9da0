/*
 * Binds the scheme panel and buttons, the stype selector and the OK button, then wires a locally
 * held bill selector's button click and selection, along with the OK click, to the form's
 * PtypeStockQueryInputAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
	/// <summary>
	/// 盘点损益分析表查询条件录入界面
	/// </summary>
	public class PtypeStockQueryInputForm : Form
	{
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal HPanel stypePanel;
		internal XWSelectorEdit stypeFullName;
		internal Button defaultScheme;
		internal Button btnOk;

		protected override void InitializeAction()
		{
			this.schemePanel = this.GetControl<VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Button>("delectScheme");
			this.showScheme = this.GetControl<SpeedButton>("showScheme");
			this.stypePanel = this.GetControl<HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
			this.defaultScheme = this.GetControl<Button>("defaultScheme");
			this.btnOk = this.GetControl<Button>("btnOk");
			//添加事件
			var action = (PtypeStockQueryInputAction)this.Action;
			// Clicking the selector's button calls doBillSelect, and completing a selection calls
			// doBillSelectSelected.
			var __selectorEdit1 = this.GetControl<SelectorEdit>("__selectorEdit1");
			__selectorEdit1.ButtonClick += action.doBillSelect;
			__selectorEdit1.SelectorSelected += action.doBillSelectSelected;
			// btnOk is subscribed through its field, so it must be found by name above before this
			// line runs.
			this.btnOk.Click += action.doConfirm;
		}
	}
}
