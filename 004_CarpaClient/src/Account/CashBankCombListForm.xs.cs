/*
 * Binds seventeen named controls of a paged list form to fields, then routes events to a
 * CashBankCombListAction. The grid's summary-loaded, non-next-layer double-click and row
 * mouse-enter events go to that action, as do the pager's page change and four button clicks.
 * Lookups run first, then the cast, then the subscriptions, because each += reads a field that
 * must already hold its control. The labels, btnPrint, both report actions and the two layer
 * buttons are only stored, and this method attaches nothing to them.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Account
{
	public class CashBankCombListForm : Galbenia.Windows.Controls.Form
	{

		internal Galbenia.Windows.Controls.Label titlelog;
		internal Galbenia.Windows.Controls.TextLabel txtStartDate;
		internal Galbenia.Windows.Controls.TextLabel txtEndDate;
		internal Galbenia.Windows.Controls.TextLabel sfullname;
		internal Galbenia.Windows.Controls.TextLabel CidName;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.DataPager pgCustomer;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction tReport;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
		internal Galbenia.Windows.Controls.ReportAction tAllReport;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnInput;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		internal Galbenia.Windows.Controls.Button btnLine;
		internal Galbenia.Windows.Controls.Button btnMx;

		protected override void InitializeAction()
		{
			this.titlelog = base.GetControl<Galbenia.Windows.Controls.Label>("titlelog");
			this.txtStartDate = base.GetControl<Galbenia.Windows.Controls.TextLabel>("txtStartDate");
			this.txtEndDate = base.GetControl<Galbenia.Windows.Controls.TextLabel>("txtEndDate");
			this.sfullname = base.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
			this.CidName = base.GetControl<Galbenia.Windows.Controls.TextLabel>("CidName");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.pgCustomer = base.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
			this.btnPrintAll = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
			this.tAllReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tAllReport");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnInput = base.GetControl<Galbenia.Windows.Controls.Button>("btnInput");
			this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			this.btnLine = base.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
			this.btnMx = base.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
			// If Action is another type the cast throws InvalidCastException. If Action is null
			// the cast succeeds, and the first subscription below then throws
			// NullReferenceException.
			CashBankCombListAction strongAction = (CashBankCombListAction)this.Action;
			this.grid.SummaryLoaded += strongAction.doSummaryLoaded;
			// doShowDetail serves both this grid double-click and btnMx's Click further down, so
			// opening details from the grid or from the button runs the same code.
			this.grid.NonNextLayerDoubleClick += strongAction.doShowDetail;
			this.grid.RowMouseEnter += strongAction.RowMouseEnter;
			// Page changes on pgCustomer go to doCustomerPageIndexChanged, which is the only pager
			// wiring in this method.
			this.pgCustomer.PageIndexChanged += strongAction.doCustomerPageIndexChanged;
			// Of the two print buttons only btnPrintAll gets a Click handler here; btnPrint is
			// stored without one.
			this.btnPrintAll.Click += strongAction.doFullReportBeforeExecute;
			this.btnInput.Click += strongAction.doInput;
			this.btnLine.Click += strongAction.doShowLine;
			this.btnMx.Click += strongAction.doShowDetail;
		}
	}
}
