/*
 * Routes the form's lifecycle events, tree selection, grid events, toolbar buttons and one menu
 * item to handlers on a BtypeListAction. All the behavior lives in those handlers; this method
 * only subscribes them. Each line casts Action separately, so if Action is another type the first
 * cast throws InvalidCastException and no later handler is attached. Three of the controls are
 * looked up by name through GetControl rather than used as generated fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public partial class BtypeListForm : Form
    {
        protected override void InitializeAction()
        {
            // These three lookups depend on fixed control names from the markup; if GetControl
            // returned null for one, its Click subscription below would throw
            // NullReferenceException.
            Galbenia.Windows.Controls.Button queryButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.MenuItem filterDateItem = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem1");
            Galbenia.Windows.Controls.Button customButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            this.Loading += ((BtypeListAction)this.Action).doFormLoading;
            this.Loaded += ((BtypeListAction)(this.Action)).doFormLoaded;
            this.Closing += ((BtypeListAction)(this.Action)).doFormClose;

            this.tree1.SelectionChanged += ((BtypeListAction)(this.Action)).doRefreshGrid;
            this.grid.RowMouseEnter += ((BtypeListAction)(this.Action)).doRowMouseEnter;

            this.grid.RowDoubleClick += ((BtypeListAction)(this.Action)).doRowDbClick;

            this.grid.RowRendering+= ((BtypeListAction)(this.Action)).doRending;

            this.grid.LayerChange += ((BtypeListAction)(this.Action)).doLayerChanged;

            // Each toolbar button gets its own distinct handler, so changing one command means
            // editing only that handler on the action.
            this.btnAddNew.Click += ((BtypeListAction)(this.Action)).doAdd;
            this.btnCopyNew.Click += ((BtypeListAction)(this.Action)).doReplicate;
            this.btnEdit.Click += ((BtypeListAction)(this.Action)).doEdit;
            this.btnCategory.Click += ((BtypeListAction)(this.Action)).doCategory;
            this.btnLine.Click += ((BtypeListAction)(this.Action)).doLine;
            // queryButton, filterDateItem and customButton are the controls looked up by name
            // above; the other buttons are generated fields.
            queryButton.Click += ((BtypeListAction)(this.Action)).doQueryCond;
            this.btnShowStopped.Click += ((BtypeListAction)(this.Action)).doShowStopped;
            this.btnStart.Click += ((BtypeListAction)(this.Action)).doStart;
            this.btnStop.Click += ((BtypeListAction)(this.Action)).doStop;
            this.btnDelete.Click += ((BtypeListAction)(this.Action)).doDelete;
            filterDateItem.Click += ((BtypeListAction)(this.Action)).doFilterDate;

            this.btnImport.Click += ((BtypeListAction)(this.Action)).doImport;
            this.btnBatchDelete.Click += ((BtypeListAction)(this.Action)).doBatchDelete;
            customButton.Click += ((BtypeListAction)(this.Action)).doCustom;
        }
    }
}
