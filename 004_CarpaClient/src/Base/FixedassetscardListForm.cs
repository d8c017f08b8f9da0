/*
 * Binds the fixed asset card list's grid, print controls and command buttons to fields. It then
 * maps grid double-click and nine button clicks to handlers on the action. Four of those buttons
 * are unnamed locals, and the five named ones are kept as fields.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Base 
{
	public class FixedassetscardListForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    grid = GetControl<XWGrid>("grid");
		    // btnPrint, acReport and printPannel are fetched, but nothing in this method
		    // subscribes to them.
		    btnPrint = GetControl<XWPrintButton>("btnPrint");
		    acReport = GetControl<ReportAction>("acReport");
		    printPannel = GetControl<HSpacer>("printPannel");
		    // button1 and button2 drive doRefreshPage and doQuery. button3 and button4 are fetched
		    // after btnImport and drive doShowDepPlan and doShowHistory.
		    Button button1 = GetControl<Button>("__button1");
		    Button button2 = GetControl<Button>("__button2");
		    btnAddNew = GetControl<Button>("btnAddNew");
		    btnCopy = GetControl<Button>("btnCopy");
		    btnEdit = GetControl<Button>("btnEdit");
		    btnDelete = GetControl<Button>("btnDelete");
		    btnImport = GetControl<Button>("btnImport");
		    Button button3 = GetControl<Button>("__button3");
		    Button button4 = GetControl<Button>("__button4");
		    FixedassetscardListAction action = (FixedassetscardListAction)Action;
		    grid.RowDoubleClick += new System.EventHandler(action.doRowDoubleClick);
		    button1.Click += new System.EventHandler(action.doRefreshPage);
		    button2.Click += new System.EventHandler(action.doQuery);
		    btnAddNew.Click += new System.EventHandler(action.doAdd);
		    // The copy button is wired to doReplicate, not to a handler named after copy.
		    btnCopy.Click += new System.EventHandler(action.doReplicate);
		    btnEdit.Click += new System.EventHandler(action.doEdit);
		    btnDelete.Click += new System.EventHandler(action.doDelete);
		    btnImport.Click += new System.EventHandler(action.doImport);
		    button3.Click += new System.EventHandler(action.doShowDepPlan);
		    button4.Click += new System.EventHandler(action.doShowHistory);
		}
		#endregion

		#region Control Declare

		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal ReportAction acReport;
		internal HSpacer printPannel;
		internal Button btnAddNew;
		internal Button btnCopy;
		internal Button btnEdit;
		internal Button btnDelete;
		internal Button btnImport;
		#endregion
	}
}
