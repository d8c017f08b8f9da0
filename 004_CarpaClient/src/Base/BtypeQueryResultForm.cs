/*
 * Fetches the controls of a query-result screen by their markup names and subscribes
 * BtypeQueryResultAction handlers to form, grid, button and menu events. The form's Loading event
 * goes to doFormLoad, and the grid hands row numbering, row hover, double-click and per-row
 * rendering to the action. The hidden fields, labels, report and popup menu get no handlers here;
 * as internal fields they stay reachable from other types in this assembly. Controls named with a
 * double underscore are read into locals and used only for wiring.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Base
{
    /// <summary>
    /// 往来单位查询
    /// </summary>
    public class BtypeQueryResultForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.HiddenField Custom;
        internal Galbenia.Windows.Controls.Label titleLable;
        internal Galbenia.Windows.Controls.Label typeNow;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.ReportAction report;
        internal Galbenia.Windows.Controls.Button btnView;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnShowStopped;
        internal Galbenia.Windows.Controls.Button btnStart;
        internal Galbenia.Windows.Controls.Button btnStop;
        internal Galbenia.Windows.Controls.Button btnDelete;
        internal Galbenia.Windows.Controls.PopupMenu PtypeDropDown;
        internal Galbenia.Windows.Controls.MenuItem btnImport;
        internal Galbenia.Windows.Controls.Button btnBatchRevise;

        /// <summary>
        /// Every control must be fetched before its event is subscribed below, so this lookup block
        /// has to stay ahead of the cast and the subscriptions.
        /// </summary>
        protected override void InitializeAction()
        {
            enableEdit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            parid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            Custom = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Custom");
            titleLable = base.GetControl<Galbenia.Windows.Controls.Label>("titleLable");
            typeNow = base.GetControl<Galbenia.Windows.Controls.Label>("typeNow");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            report = base.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
            btnView = base.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            // Kept as a local: it is wired to doQueryCond and not stored on the form.
            Galbenia.Windows.Controls.Button queryCondButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            btnShowStopped = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowStopped");
            btnStart = base.GetControl<Galbenia.Windows.Controls.Button>("btnStart");
            btnStop = base.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            // The popup menu itself gets no handler; only the menu items fetched below are wired,
            // each one separately.
            PtypeDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("PtypeDropDown");
            Galbenia.Windows.Controls.MenuItem filterDateItem = base.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem1");
            btnImport = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
            Galbenia.Windows.Controls.Button customButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            btnBatchRevise = base.GetControl<Galbenia.Windows.Controls.Button>("btnBatchRevise");
            BtypeQueryResultAction action = (BtypeQueryResultAction)base.Action;
            // doFormLoad is tied to the form's Loading event, not to Loaded.
            base.Loading += action.doFormLoad;
            // GetRowNo and RowRendering are raised by the grid, so doGetNoRows and doRending are
            // called per row by the grid rather than by this form.
            grid.GetRowNo += action.doGetNoRows;
            grid.RowMouseEnter += action.doRowMouseEnter;
            grid.RowDoubleClick += action.doRowDbClick;
            grid.RowRendering += action.doRending;
            btnView.Click += action.doView;
            btnEdit.Click += action.doEdit;
            queryCondButton.Click += action.doQueryCond;
            btnShowStopped.Click += action.doShowStopped;
            btnStart.Click += action.doStart;
            btnStop.Click += action.doStop;
            btnDelete.Click += action.doDelete;
            filterDateItem.Click += action.doFilterDate;
            btnImport.Click += action.doImport;
            customButton.Click += action.doCustom;
            // No button here shares a handler; adding a control means both fetching it above and
            // subscribing it here.
            btnBatchRevise.Click += action.doBtypeBatchRevise;
        }
    }
}
