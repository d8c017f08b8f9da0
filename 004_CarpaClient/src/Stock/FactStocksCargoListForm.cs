/*
 * Binds a paged list form to FactStocksCargoListAction by looking up a unit drop-down, grid,
 * pager, two print buttons, layer navigation buttons and three command buttons. A unit change, the
 * grid's summary load and the pager's page-index change each reach their own handler.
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
	public class FactStocksCargoListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DropDownEdit unit;
		internal Galbenia.Windows.Controls.XWGrid grid;
		/// <summary>
		/// The PageIndexChanged subscription is the only place in this form that reacts to a page
		/// switch.
		/// </summary>
		internal Galbenia.Windows.Controls.DataPager pgCustomer;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		/// <summary>
		/// Of the two print buttons, only btnPrintAll gets a Click handler,
		/// doFullReportBeforeExecute; btnPrint is captured without one.
		/// </summary>
		internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button Selbtn;
		/// <summary>
		/// btnPre and btnNext are fetched into fields with no handler attached in this method.
		/// </summary>
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

		protected override void InitializeAction()
		{
			unit = GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			pgCustomer = GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
			btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			btnPrintAll = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
			printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			Selbtn = GetControl<Galbenia.Windows.Controls.Button>("Selbtn");
			btnPre = GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			btnNext = GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
			FactStocksCargoListAction action = (FactStocksCargoListAction)Action;
			unit.Change += action.doonchange;
			grid.SummaryLoaded += action.doSummaryLoaded;
			pgCustomer.PageIndexChanged += action.doCustomerPageIndexChanged;
			btnPrintAll.Click += action.doFullReportBeforeExecute;
			// Selbtn, button1 and button2 go to three different handlers, so each command runs its
			// own path in the action.
			Selbtn.Click += action.DoSelect;
			button1.Click += action.doShowLine;
			button2.Click += action.doQuery;
		}
	}
}
