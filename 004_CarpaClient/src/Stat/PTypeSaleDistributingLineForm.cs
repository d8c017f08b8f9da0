/*
 * Binds a form with a grid, a pager, a unit drop-down, two print buttons and two ReportAction
 * controls to fields. It then hooks ten events to the form's PTypeSaleDistributingLineAction. The
 * form's own Loading event goes to doLoading. The unit, grid and pager events each go to their own
 * handler. Four buttons run the print-all, input, detail and ordering handlers. doShowDetail is
 * shared by a grid double-click and btnMx.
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

namespace CarpaClient.Stat
{
	public class PTypeSaleDistributingLineForm : Form
	{
		internal Galbenia.Windows.Controls.Label lblReport;
		internal Galbenia.Windows.Controls.HPanel HPanel;
		internal Galbenia.Windows.Controls.Label lblStartDate;
		internal Galbenia.Windows.Controls.Label lblendDate;
		internal Galbenia.Windows.Controls.DropDownEdit unit;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.DataPager pgCustomer;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction tReport;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
		internal Galbenia.Windows.Controls.ReportAction tAllReport;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnInput;
		internal Galbenia.Windows.Controls.Button btnMx;
		internal Galbenia.Windows.Controls.Button btnorderby;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
			this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
			this.lblStartDate = this.GetControl<Galbenia.Windows.Controls.Label>("lblStartDate");
			this.lblendDate = this.GetControl<Galbenia.Windows.Controls.Label>("lblendDate");
			this.unit = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.pgCustomer = this.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
			this.btnPrintAll = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
			this.tAllReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tAllReport");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnInput = this.GetControl<Galbenia.Windows.Controls.Button>("btnInput");
			this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
			this.btnorderby = this.GetControl<Galbenia.Windows.Controls.Button>("btnorderby");
			// This cast must succeed before any of the ten subscriptions below. Otherwise
			// InvalidCastException stops the method with nothing attached.
			PTypeSaleDistributingLineAction action = (PTypeSaleDistributingLineAction)this.Action;

			// This subscribes to the form's own Loading event. Since it is attached inside
			// InitializeAction, doLoading only sees Loading raised after this method has run.
			this.Loading += new System.EventHandler(action.doLoading);
			this.unit.Change += new System.EventHandler(action.doonchange);
			// btnMx below also runs doShowDetail, so the handler is reached from two senders, the
			// grid and a button.
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
			// SummaryLoaded and RowMouseEnter are two more grid events. RowMouseEnter is the only
			// one here that passes a specialised argument type, DataGridRowMouseEnterEventArgs.
			this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
			this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			// The pgCustomer pager reports page changes to doCustomerPageIndexChanged. Nothing in
			// this method ties the pager to the grid directly.
			this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
			// btnPrintAll's Click runs doFullReportBeforeExecute, a handler named differently from
			// its button.
			this.btnPrintAll.Click += new System.EventHandler(action.doFullReportBeforeExecute);
			this.btnInput.Click += new System.EventHandler(action.doInput);
			this.btnMx.Click += new System.EventHandler(action.doShowDetail);
			// btnorderby runs doorderyby, which is spelled differently from the button, so search
			// by the handler's exact name.
			this.btnorderby.Click += new System.EventHandler(action.doorderyby);
		}
	}
}
