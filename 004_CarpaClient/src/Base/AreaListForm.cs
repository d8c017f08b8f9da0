/*
 * Fetches each named control into an internal field, then routes form, tree, grid and button
 * events to the matching AreaListAction handlers. The tree's SelectionChanged goes to
 * doRefreshGrid, and the grid's layer, hover, double-click and rendering events each have their
 * own handler. All lookups run before any subscription, because += on a field that has not been
 * fetched yet would throw NullReferenceException.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class AreaListForm : Form
    {
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal HiddenField Custom;
        internal Label typePath;
        internal TreeView tree1;
        internal SpeedButton showTree;
        internal XWGrid grid;
        internal ReportAction report;
        internal HSpacer printPannel;
        internal XWNextLayerButton layername;
        internal Button btnAddNew;
        internal Button btnCopy;
        internal Button btnEdit;
        internal Button btnCatetory;
        internal Button btnLine;
        internal Button btnShowStopped;
        internal Button btnStart;
        internal Button btnStop;
        internal Button btnDelete;
        internal Button btnBatchDelete;
        internal Button btnImport;

        protected override void InitializeAction()
        {
            enableEdit = GetControl<HiddenField>("enableEdit");
            parid = GetControl<HiddenField>("parid");
            Custom = GetControl<HiddenField>("Custom");
            typePath = GetControl<Label>("typePath");
            tree1 = GetControl<TreeView>("tree1");
            showTree = GetControl<SpeedButton>("showTree");
            grid = GetControl<XWGrid>("grid");
            report = GetControl<ReportAction>("report");
            printPannel = GetControl<HSpacer>("printPannel");
            layername = GetControl<XWNextLayerButton>("layername");
            btnAddNew = GetControl<Button>("btnAddNew");
            btnCopy = GetControl<Button>("btnCopy");
            btnEdit = GetControl<Button>("btnEdit");
            btnCatetory = GetControl<Button>("btnCatetory");
            btnLine = GetControl<Button>("btnLine");
            // The query-condition button and the custom button fetched further down are held only
            // as locals; the form exposes no field for either.
            Button btnQueryCond = GetControl<Button>("__button1");
            btnShowStopped = GetControl<Button>("btnShowStopped");
            btnStart = GetControl<Button>("btnStart");
            btnStop = GetControl<Button>("btnStop");
            btnDelete = GetControl<Button>("btnDelete");
            btnBatchDelete = GetControl<Button>("btnBatchDelete");
            btnImport = GetControl<Button>("btnImport");
            Button btnCustom = GetControl<Button>("__button2");
            // The explicit cast throws InvalidCastException when Action holds another type, and it
            // does so before any handler is attached.
            AreaListAction action = (AreaListAction)Action;
            // Loaded and Closing tie the form's own lifecycle to the action, apart from the
            // control events below.
            Loaded += action.doFormLoaded;
            Closing += action.doFormClose;
            tree1.SelectionChanged += action.doRefreshGrid;
            // Rendering each row goes through doRending, so that handler runs once per rendered
            // row.
            grid.LayerChange += action.doLayerChanged;
            grid.RowMouseEnter += action.doRowMouseEnter;
            grid.RowDoubleClick += action.doRowDbClick;
            grid.RowRendering += action.doRending;
            // Each toolbar button maps to one handler; doQueryCond and doCustom receive the two
            // local buttons.
            btnAddNew.Click += action.doAdd;
            btnCopy.Click += action.doReplicate;
            btnEdit.Click += action.doEdit;
            btnCatetory.Click += action.doCategory;
            btnLine.Click += action.doLine;
            btnQueryCond.Click += action.doQueryCond;
            btnShowStopped.Click += action.doShowStopped;
            btnStart.Click += action.doStart;
            btnStop.Click += action.doStop;
            btnDelete.Click += action.doDelete;
            btnBatchDelete.Click += action.doBatchDelete;
            btnImport.Click += action.doImport;
            btnCustom.Click += action.doCustom;
        }
    }
}
