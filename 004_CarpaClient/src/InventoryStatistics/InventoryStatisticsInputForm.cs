/*
 * Binds the input form's named controls to fields and routes their events to an
 * InventoryStatisticsInputAction. The scheme controls, two selectors, a drop-down, a number edit
 * and a date are looked up first. Then a jstype change, a jyjs data bind and the confirm button's
 * click are wired to handlers.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.InventoryStatistics
{
	#region 库存库推录入条件表单
	
	public class InventoryStatisticsInputForm : Galbenia.Windows.Controls.Form
	{
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal XWSelectorEdit stypeid;
		internal XWSelectorEdit ktypeid;
		internal DropDownEdit jstype;
		internal NumberEdit jyjs;
		internal DateEdit enddate;
		internal Button defaultScheme;

		protected override void InitializeAction()
		{
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			stypeid = GetControl<XWSelectorEdit>("stypeid");
			ktypeid = GetControl<XWSelectorEdit>("ktypeid");
			jstype = GetControl<DropDownEdit>("jstype");
			jyjs = GetControl<NumberEdit>("jyjs");
			enddate = GetControl<DateEdit>("enddate");
			defaultScheme = GetControl<Button>("defaultScheme");
			// The confirm button is kept only in a local, so its click subscription is what ties
			// it to the action.
			Button confirmButton = GetControl<Button>("__button1");
			// This cast throws InvalidCastException if the form's Action is any other type, and
			// then no handler below gets attached.
			InventoryStatisticsInputAction action = (InventoryStatisticsInputAction)Action;
			// A jstype change and a jyjs data bind both run the same doChange handler.
			jstype.Change += action.doChange;
			jyjs.DataBind += action.doChange;
			confirmButton.Click += action.doConfirm;
		}
	}
	
	#endregion
}
