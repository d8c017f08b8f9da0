/*
 * Binds a list form's layout controls to typed fields and routes the form, tree, grid and button
 * events to DeptListAction methods. InitializeAction fetches every control by its string key, then
 * casts Action and subscribes the handlers. Several fields are only looked up and get no handler
 * here: parid, enableEdit, Custom, typePath, showTree, acReport, printPannel and layername. Two
 * buttons are fetched under generated keys and kept in locals. Each field is null until
 * InitializeAction has run, and every subscription depends on the matching lookup having filled
 * the field first.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class DeptListForm : Form
    {
        internal HiddenField parid;

        internal HiddenField enableEdit;

        internal HiddenField Custom;

        internal Label typePath;

        internal TreeView tree1;

        internal SpeedButton showTree;

        internal XWGrid grid;

        /// <summary>
        /// Although this is a ReportAction rather than a visual control, it is found through the
        /// same GetControl key lookup as the widgets.
        /// </summary>
        internal ReportAction acReport;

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

        /// <summary>
        /// All lookups finish before any += line, because each subscription dereferences a field
        /// that a lookup filled; a field still null at that point would throw
        /// NullReferenceException.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.parid = base.GetControl<HiddenField>("parid");
            this.enableEdit = base.GetControl<HiddenField>("enableEdit");
            this.Custom = base.GetControl<HiddenField>("Custom");
            this.typePath = base.GetControl<Label>("typePath");
            this.tree1 = base.GetControl<TreeView>("tree1");
            this.showTree = base.GetControl<SpeedButton>("showTree");
            this.grid = base.GetControl<XWGrid>("grid");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.layername = base.GetControl<XWNextLayerButton>("layername");
            this.btnAddNew = base.GetControl<Button>("btnAddNew");
            this.btnCopy = base.GetControl<Button>("btnCopy");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            this.btnCatetory = base.GetControl<Button>("btnCatetory");
            this.btnLine = base.GetControl<Button>("btnLine");
            // The button under "__button1" has no field. Its Click runs doQueryCond, and nothing
            // else in this class refers to it.
            Button queryBtn = base.GetControl<Button>("__button1");
            this.btnShowStopped = base.GetControl<Button>("btnShowStopped");
            this.btnStart = base.GetControl<Button>("btnStart");
            this.btnStop = base.GetControl<Button>("btnStop");
            this.btnDelete = base.GetControl<Button>("btnDelete");
            this.btnBatchDelete = base.GetControl<Button>("btnBatchDelete");
            this.btnImport = base.GetControl<Button>("btnImport");
            // The button under "__button2" is also held only in a local; its Click is routed to
            // doCustom.
            Button btn_other = base.GetControl<Button>("__button2");
            // If Action is not a DeptListAction, this cast throws InvalidCastException before any
            // handler is attached.
            DeptListAction action = ((DeptListAction)(this.Action));
            this.Loaded += new EventHandler(action.doFormLoaded);
            // Closing passes a CancelEventArgs, so doFormClose can set its Cancel flag.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            // Changing the tree selection runs doRefreshGrid, which is the link between tree1 and
            // grid in this wiring.
            this.tree1.SelectionChanged += new EventHandler(action.doRefreshGrid);
            this.grid.LayerChange += new EventHandler<XWGridLayerChangeEventArgs>(action.doLayerChanged);
            // These four grid events carry their own argument types, so each handler's signature
            // must match the type given here.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            // Several handler names differ from their buttons (btnAddNew runs doAdd, btnCopy runs
            // doReplicate), so match them by these lines rather than by name.
            this.btnAddNew.Click += new EventHandler(action.doAdd);
            this.btnCopy.Click += new EventHandler(action.doReplicate);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            this.btnCatetory.Click += new EventHandler(action.doCategory);
            this.btnLine.Click += new EventHandler(action.doLine);
            queryBtn.Click += new EventHandler(action.doQueryCond);
            this.btnShowStopped.Click += new EventHandler(action.doShowStopped);
            this.btnStart.Click += new EventHandler(action.doStart);
            this.btnStop.Click += new EventHandler(action.doStop);
            this.btnDelete.Click += new EventHandler(action.doDelete);
            this.btnBatchDelete.Click += new EventHandler(action.doBatchDelete);
            this.btnImport.Click += new EventHandler(action.doImport);
            btn_other.Click += new EventHandler(action.doCustom);
        }
    }
}
