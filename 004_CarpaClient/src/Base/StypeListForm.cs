/*
 * Connects a list form that has a category tree and a grid to StypeListAction. A change of the
 * tree selection calls the grid refresh handler. Grid events for layer change, row hover,
 * double-click, row rendering and after-bind each go to their own handler. Each toolbar button
 * maps to one action method. Closing goes to doFormClose with a CancelEventArgs, so that handler
 * can set Cancel on the close.
 */
namespace CarpaClient.Base
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class StypeListForm : Form
    {
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal HiddenField Custom;
        internal Label typePath;
        internal TreeView tree1;
        internal SpeedButton showTree;
        internal XWGrid grid;
        internal HSpacer printPannel;
        internal Button btnAdd;
        internal Button btnReplicate;
        internal Button btnEdit;
        internal Button btnCategory;
        internal Button btnLine;
        internal Button btnShowStopped;
        internal Button btnStart;
        internal Button btnStop;
        internal Button btnDelete;
        internal Button btnBatchDelete;

        /// <summary>
        /// Besides the named fields, two unnamed buttons, __button1 and __button2, are fetched into
        /// locals partway through the lookups. They are wired further down like the named buttons.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.enableEdit = base.GetControl<HiddenField>("enableEdit");
            this.parid = base.GetControl<HiddenField>("parid");
            this.Custom = base.GetControl<HiddenField>("Custom");
            this.typePath = base.GetControl<Label>("typePath");
            this.tree1 = base.GetControl<TreeView>("tree1");
            this.showTree = base.GetControl<SpeedButton>("showTree");
            this.grid = base.GetControl<XWGrid>("grid");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.btnAdd = base.GetControl<Button>("btnAdd");
            this.btnReplicate = base.GetControl<Button>("btnReplicate");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            this.btnCategory = base.GetControl<Button>("btnCategory");
            this.btnLine = base.GetControl<Button>("btnLine");
            Button button = base.GetControl<Button>("__button1");
            this.btnShowStopped = base.GetControl<Button>("btnShowStopped");
            this.btnStart = base.GetControl<Button>("btnStart");
            this.btnStop = base.GetControl<Button>("btnStop");
            this.btnDelete = base.GetControl<Button>("btnDelete");
            this.btnBatchDelete = base.GetControl<Button>("btnBatchDelete");
            Button button2 = base.GetControl<Button>("__button2");
            // A wrong action type makes this cast throw InvalidCastException before any handler is
            // added, so the form would have no working events.
            StypeListAction action = (StypeListAction) base.Action;
            // doFormClose receives CancelEventArgs, and its Cancel flag is how it can veto the
            // close.
            base.Closing += new EventHandler<CancelEventArgs>(action.doFormClose);
            this.tree1.SelectionChanged += new EventHandler(action.doRefreshGrid);
            // LayerChange passes XWGridLayerChangeEventArgs, so doLayerChanged gets the layer
            // details as event data rather than by reading grid state.
            this.grid.LayerChange += new EventHandler<XWGridLayerChangeEventArgs>(action.doLayerChanged);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            this.grid.AfterDataBind += new EventHandler(action.DoAfterBind);
            this.btnAdd.Click += new EventHandler(action.doAdd);
            this.btnReplicate.Click += new EventHandler(action.doReplicate);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            this.btnCategory.Click += new EventHandler(action.doCategory);
            this.btnLine.Click += new EventHandler(action.doLine);
            // __button1 exists only as a local, and this is its only hookup, to doQueryCond.
            button.Click += new EventHandler(action.doQueryCond);
            this.btnShowStopped.Click += new EventHandler(action.doShowStopped);
            this.btnStart.Click += new EventHandler(action.doStart);
            this.btnStop.Click += new EventHandler(action.doStop);
            this.btnDelete.Click += new EventHandler(action.doDelete);
            this.btnBatchDelete.Click += new EventHandler(action.doBatchDelete);
            // __button2 is likewise only a local and maps to doCustom. The Custom hidden field
            // fetched above is not passed to this handler here.
            button2.Click += new EventHandler(action.doCustom);
        }
    }
}
