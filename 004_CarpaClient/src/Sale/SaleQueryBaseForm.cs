/*
 * Binds a form's grid, labels and buttons to fields and routes seven events to its
 * SaleQueryBaseAction. Nine controls are kept in fields. Four buttons named "__button1" to
 * "__button4" are held only in locals, long enough to attach their Click handlers. doShowDetail is
 * reached in two ways: through the grid's NonNextLayerDoubleClick event and through the fourth
 * button's Click.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Diagnostics;

namespace CarpaClient.Sale
{
	public class SaleQueryBaseForm : Form
	{
		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.TextLabel StockName;
		internal Galbenia.Windows.Controls.Label lbldata;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		internal Galbenia.Windows.Controls.Button SendPtypeData;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.StockName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("StockName");
			this.lbldata = this.GetControl<Galbenia.Windows.Controls.Label>("lbldata");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			// The unnamed buttons are fetched in between the field lookups. They must all be
			// fetched before the subscriptions at the end, which use each local.
			Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			Button button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
			this.SendPtypeData = this.GetControl<Galbenia.Windows.Controls.Button>("SendPtypeData");
			SaleQueryBaseAction action = (SaleQueryBaseAction)this.Action;

			// This event and button4's Click below share doShowDetail, so any change to that
			// handler affects both triggers, and it receives different senders.
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
			// This is the only subscription in the method with a specialised argument type.
			// doRowMouseEnter receives DataGridRowMouseEnterEventArgs rather than plain EventArgs.
			this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			button1.Click += new System.EventHandler(action.doGridPagerRefresh);
			button2.Click += new System.EventHandler(action.doOrder);
			button3.Click += new System.EventHandler(action.doShowLine);
			button4.Click += new System.EventHandler(action.doShowDetail);
			// SendPtypeData is the one button that is both stored in a field and wired here. The
			// other four wired buttons exist only as locals.
			this.SendPtypeData.Click += new System.EventHandler(action.doSendPtypeData);
		}
	}
}
