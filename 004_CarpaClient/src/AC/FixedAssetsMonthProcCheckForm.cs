/*
 * Hooks a small form to its FixedAssetsMonthProcCheckAction: the grid is fetched by name into a
 * field, and two buttons, kept only as locals, send their Click events to the action's ignore and
 * cancel methods.
 */
namespace CarpaClient.AC
{
	public class FixedAssetsMonthProcCheckForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			FixedAssetsMonthProcCheckAction action = ((FixedAssetsMonthProcCheckAction)(this.Action));
			button1.Click += new System.EventHandler(action.ignore);
			button2.Click += new System.EventHandler(action.cancel);
		}
	}
}
