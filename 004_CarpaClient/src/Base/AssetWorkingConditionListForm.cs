/*
 * Connects a list form to AssetWorkingConditionListAction. The grid's row mouse-enter and row
 * double-click events and the add, edit and delete buttons' clicks each go to an action method.
 */
namespace CarpaClient.Base
{
	public class AssetWorkingConditionListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblTitle;

		internal Galbenia.Windows.Controls.XWGrid grid;

		internal Galbenia.Windows.Controls.ReportAction AssetWorkingCondition;

		internal Galbenia.Windows.Controls.HSpacer printPannel;

		internal Galbenia.Windows.Controls.Button btnAddNew;

		internal Galbenia.Windows.Controls.Button btnEdit;

		internal Galbenia.Windows.Controls.Button btnDelete;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The label, ReportAction and HSpacer are only looked up into fields; none gets a
			// handler here.
			this.AssetWorkingCondition = base.GetControl<Galbenia.Windows.Controls.ReportAction>("AssetWorkingCondition");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnAddNew = base.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
			this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
			// Handlers attach only after all seven lookups, because grid and the buttons are read
			// from the fields.
			AssetWorkingConditionListAction action = ((AssetWorkingConditionListAction)(this.Action));
			// Row mouse-enter passes DataGridRowMouseEnterEventArgs, while row double-click uses a
			// plain EventHandler, so doDoubleClick gets only base event arguments.
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.RowDoubleClick += new System.EventHandler(action.doDoubleClick);
			this.btnAddNew.Click += new System.EventHandler(action.doAdd);
			this.btnEdit.Click += new System.EventHandler(action.doEdit);
			this.btnDelete.Click += new System.EventHandler(action.doDelete);
		}
	}
}
