#pragma warning disable 1591

namespace CarpaClient.Account
{
	public class PerformanceDistributionBillForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label leftChar;
		internal Galbenia.Windows.Controls.Label recordcount;
		internal Galbenia.Windows.Controls.Label startdate;
		internal Galbenia.Windows.Controls.Label enddate;
		internal Galbenia.Windows.Controls.Label rightChar;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button quickfp;
		internal Galbenia.Windows.Controls.Button clearBtn;
		internal Galbenia.Windows.Controls.XWGrid gridmx;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			leftChar = GetControl<Galbenia.Windows.Controls.Label>("leftChar");
			recordcount = GetControl<Galbenia.Windows.Controls.Label>("recordcount");
			startdate = GetControl<Galbenia.Windows.Controls.Label>("startdate");
			enddate = GetControl<Galbenia.Windows.Controls.Label>("enddate");
			rightChar = GetControl<Galbenia.Windows.Controls.Label>("rightChar");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			var multiSelectColumn_1 = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			var btnBill = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			var btnShowBill = GetControl<Galbenia.Windows.Controls.Button>("__button2");
			quickfp = GetControl<Galbenia.Windows.Controls.Button>("quickfp");
			clearBtn = GetControl<Galbenia.Windows.Controls.Button>("clearBtn");
			gridmx = GetControl<Galbenia.Windows.Controls.XWGrid>("gridmx");

			var action = (PerformanceDistributionBillAction)this.Action;
			this.Loaded += new System.EventHandler(action.doFormLoaded);
			grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			grid.SelectionChanged += new System.EventHandler(action.doRowClick);
			grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
			grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
			multiSelectColumn_1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
			btnBill.Click += new System.EventHandler(action.doInput);
			btnShowBill.Click += new System.EventHandler(action.doShowBill);
			quickfp.Click += new System.EventHandler(action.doQuickFp);
			clearBtn.Click += new System.EventHandler(action.doDelBill);
		}

		public PerformanceDistributionBillForm()
		{
		}
	}
}

#pragma warning restore 1591
