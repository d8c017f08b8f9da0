/*
 * Binds a chart, a radio button list and a button. Changes in the list go to
 * doRadioButtonListChange and button clicks go to DoSaveAs on a UStockStateCharForPictureAction.
 */
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaServer.Proxy;
namespace CarpaClient.Stock
{
	public class UStockStateCharForPictureForm : Form
	{
		internal Galbenia.Windows.Controls.Chart chart;

		protected override void InitializeAction()
		{
			chart = this.GetControl<Galbenia.Windows.Controls.Chart>("chart");
			// The radio list and the button stay in locals; only the chart is kept in a field
			// after set-up.
			Galbenia.Windows.Controls.RadioButtonList radioButtonList1 = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("__radioButtonList1");
			Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			UStockStateCharForPictureAction action = (UStockStateCharForPictureAction)this.Action;
			radioButtonList1.Change += action.doRadioButtonListChange;
			button1.Click += action.DoSaveAs;
		}

		public UStockStateCharForPictureForm()
		{
		}
	}
}
