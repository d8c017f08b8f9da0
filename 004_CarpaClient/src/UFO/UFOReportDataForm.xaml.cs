/*
 * Wires a report data browser: a tree view, a grid and a set of buttons are fetched, then tree
 * selection, grid selection and double-click, a refresh button and six toolbar buttons are routed
 * to a UFOReportDataAction. The refresh button is held only in a local, and both share buttons go
 * to the same doShare handler.
 */
namespace CarpaClient.UFO
{
    using Galbenia.Windows.Controls;

    public class UFOReportDataForm : Form
    {
        internal Label lblTitle;
        internal TreeView tree;
        internal XWGrid grid;
        internal Button btnQuery;
        internal Button btnEdit;
        internal Button btnDelete;
        internal Button btnShare;
        internal Button btnQxShare;
        internal Button btnOpen;

        protected override void InitializeAction()
        {
            this.lblTitle = base.GetControl<Label>("lblTitle");
            this.tree = base.GetControl<TreeView>("tree");
            Button btnRefresh = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnQuery = base.GetControl<Button>("btnQuery");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            this.btnDelete = base.GetControl<Button>("btnDelete");
            this.btnShare = base.GetControl<Button>("btnShare");
            this.btnQxShare = base.GetControl<Button>("btnQxShare");
            this.btnOpen = base.GetControl<Button>("btnOpen");
            UFOReportDataAction action = (UFOReportDataAction) base.Action;
            // Tree selection and grid selection are separate events with separate handlers,
            // doTreeViewChange and doGridChange.
            this.tree.SelectionChanged += new System.EventHandler(action.doTreeViewChange);
            btnRefresh.Click += new System.EventHandler(action.doReLoad);
            // A double-click on a grid row goes to doRowClick, not to doOpen, even though btnOpen
            // exists.
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowClick);
            this.grid.SelectionChanged += new System.EventHandler(action.doGridChange);
            this.btnQuery.Click += new System.EventHandler(action.doQuery);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
            this.btnShare.Click += new System.EventHandler(action.doShare);
            this.btnQxShare.Click += new System.EventHandler(action.doShare);
            this.btnOpen.Click += new System.EventHandler(action.doOpen);
        }
    }
}
