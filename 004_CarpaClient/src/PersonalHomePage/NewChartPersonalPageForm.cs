/*
 * Looks up five named Run elements and keeps them in internal fields. Unlike the other forms, it
 * attaches no event handlers. The cast still requires the action to be a
 * NewChartPersonalPageAction.
 */
namespace CarpaClient.PersonalHomePage
{
	using System;
	using System.Windows;
	using Galbenia.Windows.Controls;
	
	public class NewChartPersonalPageForm : Form
	{
		internal Run SaleRun;
		internal Run ExpenseRun;
		internal Run ArApRun;
		internal Run StockRun;
		internal Run MoneyRun;

		protected override void InitializeAction()
		{
			this.SaleRun = this.GetControl<Run>("SaleRun");
			this.ExpenseRun = this.GetControl<Run>("ExpenseRun");
			this.ArApRun = this.GetControl<Run>("ArApRun");
			this.StockRun = this.GetControl<Run>("StockRun");
			this.MoneyRun = this.GetControl<Run>("MoneyRun");

            NewChartPersonalPageAction action = (NewChartPersonalPageAction)this.Action;
		}
	}
}
