/*
 * Binds the profit detail form's date labels, type label and grid. It routes grid double-click,
 * row mouse-enter, after-data-bind and two unnamed buttons to the action.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Account 
{
	public class ProfitDetailForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    startdate = GetControl<Label>("startdate");
		    enddate = GetControl<Label>("enddate");
		    stype = GetControl<TextLabel>("stype");
		    grid = GetControl<XWGrid>("grid");
		    Button button1 = GetControl<Button>("__button1");
		    Button button2 = GetControl<Button>("__button2");
		    ProfitDetailAction action = (ProfitDetailAction)Action;
		    // doShowBill is subscribed twice, to the grid's double-click and to the second button,
		    // so both gestures run the same handler.
		    grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
		    grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
		    grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
		    button1.Click += new System.EventHandler(action.doSearch);
		    button2.Click += new System.EventHandler(action.doShowBill);
		}
		#endregion

		#region Control Declare

		internal Label startdate;
		internal Label enddate;
		internal TextLabel stype;
		internal XWGrid grid;
		#endregion
	}
}
