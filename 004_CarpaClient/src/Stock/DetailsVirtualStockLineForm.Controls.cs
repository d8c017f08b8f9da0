/*
 * Binds the controls of a partial form by looking up the unit drop-down, grid, print and report
 * controls by name. It then sends the unit's Change and one button's Click to
 * DetailsVirtualStockLineAction. This part of the partial class adds only control fields and their
 * wiring.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Stock
{
	public partial class DetailsVirtualStockLineForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DropDownEdit unit;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction ReportAction;
		internal Galbenia.Windows.Controls.HSpacer printPannel;

		protected override void InitializeAction()
		{
			unit = GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			ReportAction = GetControl<Galbenia.Windows.Controls.ReportAction>("ReportAction");
			printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			DetailsVirtualStockLineAction action = (DetailsVirtualStockLineAction)Action;
			// doonchange runs whenever the unit selection changes, whereas the filter handler runs
			// only when the button is clicked.
			unit.Change += action.doonchange;
			button1.Click += action.doFilter;
		}
	}
}
