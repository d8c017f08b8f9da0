/*
 * Stores the report text box, grid and save button, and sends the save button's click to the
 * action's doSave.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Account 
{
	public class CheckAccountReportForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    ReportContent = GetControl<MemoEdit>("ReportContent");
		    grid = GetControl<XWGrid>("grid");
		    save = GetControl<Button>("save");
		    // The cast throws if Action is not a CheckAccountReportAction.
		    CheckAccountReportAction action = (CheckAccountReportAction)Action;
		    save.Click += new System.EventHandler(action.doSave);
		}
		#endregion

		#region Control Declare

		internal MemoEdit ReportContent;
		internal XWGrid grid;
		internal Button save;
		#endregion
	}
}
