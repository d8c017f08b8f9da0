namespace CarpaClient.SaleSystem
{
	using System;
	using CarpaClient.SaleSystem;
	using Galbenia.Windows.Controls;
	public class UMonthCharForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Chart chart;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.chart = this.GetControl<Galbenia.Windows.Controls.Chart>("chart");
			Galbenia.Windows.Controls.RadioButtonList __radioButtonList1 = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("__radioButtonList1");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			CarpaClient.SaleSystem.UMonthCharAction action = ((CarpaClient.SaleSystem.UMonthCharAction)(this.Action));
			__radioButtonList1.Change += new System.EventHandler(action.doRadioButtonListChange);
			__button1.Click += new System.EventHandler(action.DoSaveAs);
		}
	}
}
