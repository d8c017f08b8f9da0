/*
 * Looks up the scheme controls, a start and end date, a type panel, category and stock selectors,
 * two more dates, two radio buttons, a check box and a default-scheme button. It then attaches
 * only the confirm button's click to a SerialDealInputAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Serial
{
	#region 序列号成交单过滤表单
	
	public class SerialDealInputForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// The scheme buttons, showScheme and defaultScheme are stored here but get no handler,
		/// unlike the confirm button.
		/// </summary>
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal HPanel StypePanel;
		internal XWSelectorEdit ptypecategory;
		internal XWSelectorEdit ktypeSelector;
		internal DateEdit producedate;
		internal DateEdit validdate;
		/// <summary>
		/// rk and ck are kept as separate RadioButton fields; nothing here reads their state.
		/// </summary>
		internal RadioButton rk;
		internal RadioButton ck;
		internal CheckBox qc;
		internal Button defaultScheme;

		protected override void InitializeAction()
		{
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			startdate = GetControl<DateEdit>("startdate");
			enddate = GetControl<DateEdit>("enddate");
			StypePanel = GetControl<HPanel>("StypePanel");
			ptypecategory = GetControl<XWSelectorEdit>("ptypecategory");
			ktypeSelector = GetControl<XWSelectorEdit>("ktypeSelector");
			producedate = GetControl<DateEdit>("producedate");
			validdate = GetControl<DateEdit>("validdate");
			rk = GetControl<RadioButton>("rk");
			ck = GetControl<RadioButton>("ck");
			qc = GetControl<CheckBox>("qc");
			defaultScheme = GetControl<Button>("defaultScheme");
			Button confirmButton = GetControl<Button>("__button1");
			// If the Action is of another type this cast throws, and the confirm click stays
			// unwired.
			SerialDealInputAction action = (SerialDealInputAction)Action;
			confirmButton.Click += action.doConfirm;
		}
	}
	
	#endregion
}
