/*
 * Connects the RFGrid and two buttons of a detail form to PtypeItemSaleDetailAction. doShowBill is
 * reached both from the grid's NonNextLayerDoubleClick and from the second button, so the two
 * routes share one code path. Row rendering, row hover and after-bind events each go to their own
 * handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaClient.Controls;

namespace CarpaClient.Sale
{
	public class PtypeItemSaleDetailForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// The grid is typed as RFGrid from CarpaClient.Controls, and the NonNextLayerDoubleClick
		/// and AfterDataBind events wired below belong to this type.
		/// </summary>
		internal RFGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;

		protected override void InitializeAction()
		{
			grid = GetControl<RFGrid>("grid");
			btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
			PtypeItemSaleDetailAction action = (PtypeItemSaleDetailAction)Action;
			grid.RowRendering += action.doRowRendering;
			grid.NonNextLayerDoubleClick += action.doShowBill;
			grid.RowMouseEnter += action.doRowMouseEnter;
			grid.AfterDataBind += action.doAfterDataBind;
			button1.Click += action.doOrder;
			button2.Click += action.doShowBill;
		}
	}
}
