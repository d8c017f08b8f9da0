/*
 * Wires the employee list screen to its action. When the framework calls InitializeAction, each
 * named control is fetched from the form's layout with GetControl and kept in a field or a local.
 * The form's Action is then cast to EmployeeListAction, and that action's methods are attached to
 * form, tree, grid and button events. All behaviour lives in the action; this class only connects
 * it, so renaming a control in the layout means renaming its lookup string here too. Handlers are
 * added with +=, so running the method a second time would attach each one again and fire it
 * twice.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.Base {
    /// <summary>
    /// The fields are internal, so other types in the same assembly can reach these controls once
    /// InitializeAction has filled them.
    /// </summary>
    public class EmployeeListForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.HiddenField Custom;
        internal Galbenia.Windows.Controls.Label typePath;
        internal Galbenia.Windows.Controls.TreeView tree1;
        internal Galbenia.Windows.Controls.SpeedButton showTree;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.XWNextLayerButton layername;
        internal Galbenia.Windows.Controls.Button btnAddNew;
        internal Galbenia.Windows.Controls.Button btnCopy;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnCategory;
        internal Galbenia.Windows.Controls.Button btnLine;
        internal Galbenia.Windows.Controls.Button btnShowStopped;
        internal Galbenia.Windows.Controls.Button btnStart;
        internal Galbenia.Windows.Controls.Button btnStop;
        internal Galbenia.Windows.Controls.Button btndelete;
        internal Galbenia.Windows.Controls.Button btnBatchDelete;
        internal Galbenia.Windows.Controls.Button btnImport;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction(){
            enableEdit = GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            parid = GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            Custom = GetControl<Galbenia.Windows.Controls.HiddenField>("Custom");
            typePath = GetControl<Galbenia.Windows.Controls.Label>("typePath");
            tree1 = GetControl<Galbenia.Windows.Controls.TreeView>("tree1");
            showTree = GetControl<Galbenia.Windows.Controls.SpeedButton>("showTree");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            acReport = GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            layername = GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("layername");
            btnAddNew = GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
            btnCopy = GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
            btnEdit = GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            btnCategory = GetControl<Galbenia.Windows.Controls.Button>("btnCategory");
            btnLine = GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            // Controls with generated names such as __button1 are kept only in locals, so after
            // this method returns they are reachable only through the Click handlers attached
            // below.
            Galbenia.Windows.Controls.Button queryCondButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            btnShowStopped = GetControl<Galbenia.Windows.Controls.Button>("btnShowStopped");
            btnStart = GetControl<Galbenia.Windows.Controls.Button>("btnStart");
            btnStop = GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            btndelete = GetControl<Galbenia.Windows.Controls.Button>("btndelete");
            btnBatchDelete = GetControl<Galbenia.Windows.Controls.Button>("btnBatchDelete");
            btnImport = GetControl<Galbenia.Windows.Controls.Button>("btnImport");
            Galbenia.Windows.Controls.Button customButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The explicit cast throws InvalidCastException if the form was given an action of
            // another type, and that happens before any handler is attached.
            EmployeeListAction action = (EmployeeListAction)Action;

            // Loaded and Closing tie the action to the form's lifetime; Closing passes
            // CancelEventArgs, so doFormClose can set Cancel to keep the form open.
            this.Loaded += new EventHandler(action.doFormLoaded);
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);

            // Changing the selected tree node calls doRefreshGrid, so the grid refresh follows
            // every new tree selection.
            this.tree1.SelectionChanged += new EventHandler(action.doRefreshGrid);
            // Layer changes, row hovering, double clicks and row rendering on the grid all go to
            // the action; doRending receives a DataGridRowRenderingEventArgs for each row
            // rendered.
            this.grid.LayerChange += new EventHandler<XWGridLayerChangeEventArgs>(action.doLayerChanged);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);

            this.grid.RowDoubleClick += new EventHandler(action.doRowDbClick);

            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            // Each toolbar button maps to one action method; the copy button calls doReplicate,
            // and the button looked up as __button1 calls doQueryCond.
            this.btnAddNew.Click += new EventHandler(action.doAdd);
            this.btnCopy.Click += new EventHandler(action.doReplicate);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            this.btnCategory.Click += new EventHandler(action.doCategory);
            this.btnLine.Click += new EventHandler(action.doLine);
            queryCondButton.Click += new EventHandler(action.doQueryCond);
            this.btnShowStopped.Click += new EventHandler(action.doShowStopped);
            this.btnStart.Click += new EventHandler(action.doStart);
            this.btnStop.Click += new EventHandler(action.doStop);
            this.btndelete.Click += new EventHandler(action.doDelete);
            this.btnBatchDelete.Click += new EventHandler(action.doBatchDelete);
            this.btnImport.Click += new EventHandler(action.doImport);
            customButton.Click += new EventHandler(action.doCustom);
        }
    }
}
