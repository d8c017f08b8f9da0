/*
 * Resolves the scheme panel, scheme grid, buttons and selector editor into fields by their layout
 * names. It then sends the confirm button's click to the MultStockInputAction held in base.Action.
 */
namespace CarpaClient.Stock
{
	using CarpaClient;
	using Galbenia.Windows.Controls;
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using CarpaServer.Proxy;



	public class MultStockInputForm : Form
	{
	internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal HPanel stypePanel;
		internal XWSelectorEdit stypeFullName;
		internal Button defaultScheme;
	protected override void InitializeAction() {
		this.schemePanel = this.GetControl<VPanel>("schemePanel");
		this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
		this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
		this.delectScheme = this.GetControl<Button>("delectScheme");
		this.showScheme = this.GetControl<SpeedButton>("showScheme");
		this.stypePanel = this.GetControl<HPanel>("stypePanel");
		this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
		this.defaultScheme = this.GetControl<Button>("defaultScheme");
		// The button is kept in a local rather than a field, so it can be reached only inside this
		// method, where its click is wired.
		var button1 = this.GetControl<Button>("__button1");
// The cast throws InvalidCastException if the form's action is of any other type, and then no
// handler gets attached.
MultStockInputAction action = (MultStockInputAction)base.Action;
button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
