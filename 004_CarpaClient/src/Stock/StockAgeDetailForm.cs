/*
 * Shows stock-age detail rows in a grid under three read-only labels and lets StockAgeDetailAction
 * open the bill behind a row. Double-clicking a row and pressing the button both call doShowBill,
 * so that handler serves two event sources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Stock
{
	public class StockAgeDetailForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.TextLabel stype;
		internal Galbenia.Windows.Controls.TextLabel stock;
		internal Galbenia.Windows.Controls.TextLabel ptype;
		internal Galbenia.Windows.Controls.XWGrid grid;

		protected override void InitializeAction()
		{
			stype = GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			stock = GetControl<Galbenia.Windows.Controls.TextLabel>("stock");
			ptype = GetControl<Galbenia.Windows.Controls.TextLabel>("ptype");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button btnShowBill = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			// A cast failure throws before either grid event is hooked.
			StockAgeDetailAction action = (StockAgeDetailAction)base.Action;
			((Galbenia.Windows.Controls.DataGrid)grid).RowDoubleClick += action.doShowBill;
			((Galbenia.Windows.Controls.DataGrid)grid).RowMouseEnter += action.doRowMouseEnter;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)btnShowBill).Click += action.doShowBill;
		}

		public StockAgeDetailForm()
		{
		}
	}
} 
