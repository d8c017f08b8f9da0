/*
 * Wires a form to DepreciationScheduleOfYearAction. It fetches a title label, four text labels,
 * the grid and four buttons by name, then routes grid row rendering and three button clicks to the
 * action. The print button gets no handler here.
 */
namespace CarpaClient.Account
{
	public class DepreciationScheduleOfYearForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label Title;

		internal Galbenia.Windows.Controls.TextLabel branch;

		internal Galbenia.Windows.Controls.TextLabel department;

		internal Galbenia.Windows.Controls.TextLabel inidatetime;

		internal Galbenia.Windows.Controls.TextLabel zjrange;

		internal Galbenia.Windows.Controls.XWGrid grid;

		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

		internal Galbenia.Windows.Controls.Button monthView;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.Title = base.GetControl<Galbenia.Windows.Controls.Label>("Title");
			this.branch = base.GetControl<Galbenia.Windows.Controls.TextLabel>("branch");
			this.department = base.GetControl<Galbenia.Windows.Controls.TextLabel>("department");
			this.inidatetime = base.GetControl<Galbenia.Windows.Controls.TextLabel>("inidatetime");
			this.zjrange = base.GetControl<Galbenia.Windows.Controls.TextLabel>("zjrange");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			// button1 and button2 are kept only as locals, so after this method nothing on the
			// form refers to them directly.
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.monthView = base.GetControl<Galbenia.Windows.Controls.Button>("monthView");
			DepreciationScheduleOfYearAction action = ((DepreciationScheduleOfYearAction)(this.Action));
			// The grid field must be assigned above before this line, or the subscription throws
			// NullReferenceException.
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRender);
			button1.Click += new System.EventHandler(action.DoQuery);
			button2.Click += new System.EventHandler(action.doViewCard);
			this.monthView.Click += new System.EventHandler(action.doViewMonth);
		}
	}
}
