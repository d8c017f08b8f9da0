/*
 * Wires an overstock screen to StockOverStockAction. It resolves Branch, sKtype and StockGrid into
 * fields, sends button1 to ShowData and sends button2 to WarnSetup.
 */
namespace CarpaClient.Stock
{
	using System;
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Markup;
	using System.Windows.Media.Animation;
	using System.Windows.Resources;
	using System.Windows.Threading;
	using Carpa;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;

	public class StockOverStockForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
		/// <summary>
		/// The grid here is named StockGrid, so its lookup string is "StockGrid", not "grid" as on
		/// the other screens.
		/// </summary>
		internal Galbenia.Windows.Controls.XWGrid StockGrid;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.StockGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("StockGrid");
			// button2 is fetched after StockGrid and kept only as a local.
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			// The cast throws InvalidCastException if the paired action is not a
			// StockOverStockAction.
			StockOverStockAction action = (StockOverStockAction)base.Action;
			button1.Click += new System.EventHandler(action.ShowData);
			button2.Click += new System.EventHandler(action.WarnSetup);
		}
	}
}
