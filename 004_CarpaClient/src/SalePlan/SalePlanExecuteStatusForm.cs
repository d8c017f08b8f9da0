/*
 * Wires a sale-plan execution status screen to SalePlanExecuteStatusAction. A grid with a summary
 * event, a pager, a print-all button and three command buttons each forward one event to one
 * action method. The form keeps no data beyond these control references.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.SalePlan
{
	public class SalePlanExecuteStatusForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.DataPager pgCustomer;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
		internal Galbenia.Windows.Controls.Button Selbtn;
		internal Galbenia.Windows.Controls.Button Chabtn;
		internal Galbenia.Windows.Controls.Button Detbtn;

		protected override void InitializeAction()
		{
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			pgCustomer = GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
			btnPrintAll = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
			Selbtn = GetControl<Galbenia.Windows.Controls.Button>("Selbtn");
			Chabtn = GetControl<Galbenia.Windows.Controls.Button>("Chabtn");
			Detbtn = GetControl<Galbenia.Windows.Controls.Button>("Detbtn");

			// The cast must succeed before any of the handlers below can be attached; a different
			// Action type throws here.
			SalePlanExecuteStatusAction action = (SalePlanExecuteStatusAction)base.Action;
			// Uses the form's Loading event rather than Loaded. The grid's SummaryLoaded and the
			// pager's PageIndexChanged below let the action react after summaries load and on each
			// page switch.
			base.Loading += action.DoFormLoading;
			((Galbenia.Windows.Controls.DataGrid)grid).SummaryLoaded += action.doSummaryLoaded;
			pgCustomer.PageIndexChanged += action.doCustomerPageIndexChanged;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)btnPrintAll).Click += action.doFullReportBeforeExecute;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)Selbtn).Click += action.DoSaleChoose;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)Chabtn).Click += action.DoChange;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)Detbtn).Click += action.Detail;
		}

		public SalePlanExecuteStatusForm()
		{
		}
	}
} 
