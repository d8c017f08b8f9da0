/*
 * Drives a batch ptype deletion query. Filter text boxes and a stop-state radio list sit beside a
 * filter button, and a layered grid with a multi-select column shows the matches. InitializeAction
 * first looks up every control by name, then hands form, grid and button events to
 * BatchDeletePtypeQueryAction. These cover the load stages, grid data binding, row rendering,
 * layer changes, row activation and checkbox changes, and doConfirm runs on the "__button2" click.
 */
using System;

namespace CarpaClient.Base
{
    public class BatchDeletePtypeQueryForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel baseinfo;
        internal Galbenia.Windows.Controls.TextEdit edUserCode;
        internal Galbenia.Windows.Controls.TextEdit edFullName;
        internal Galbenia.Windows.Controls.TextEdit edStandard;
        internal Galbenia.Windows.Controls.TextEdit edType;
        internal Galbenia.Windows.Controls.TextEdit edEntryCode;
        internal Galbenia.Windows.Controls.RadioButtonList isStop;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        /// <summary>
        /// hpPre and hpNext are spacers kept in fields next to the previous-layer and next-layer
        /// buttons. The layer buttons use the XW layer button types rather than the plain Button
        /// type.
        /// </summary>
        internal Galbenia.Windows.Controls.HSpacer hpPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.HSpacer hpNext;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.baseinfo = this.GetControl<Galbenia.Windows.Controls.VPanel>("baseinfo");
            this.edUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
            this.edFullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
            this.edStandard = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edStandard");
            this.edType = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edType");
            this.edEntryCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edEntryCode");
            this.isStop = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("isStop");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is looked up by its own name string, not through the grid
            // field. It is kept only in a local for the Change binding below.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.hpPre = this.GetControl<Galbenia.Windows.Controls.HSpacer>("hpPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.hpNext = this.GetControl<Galbenia.Windows.Controls.HSpacer>("hpNext");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            BatchDeletePtypeQueryAction act = (BatchDeletePtypeQueryAction)this.Action;
            // Loading and Loaded are bound separately, which gives the action two distinct
            // load-stage hooks.
            this.Loading += new EventHandler(act.doFormLoading);
            this.Loaded += new EventHandler(act.doFormLoaded);
            button1.Click += new EventHandler(act.doFilter);
            // A row Enter reaches doEnterPress with CancelEventArgs, so the handler can set
            // Cancel. Double-clicks reach doRowDbClick through NonNextLayerDoubleClick rather than
            // through RowDoubleClick.
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(act.doEnterPress);
            this.grid.NonNextLayerDoubleClick += new EventHandler(act.doRowDbClick);
            // LayerChanging passes XWGridLayerChangingEventArgs to DoLayerChanging. BeforeDataBind
            // lets doBindHistoryData run before the grid binds, and RowRendering passes each
            // rendered row to doRowRendering.
            this.grid.LayerChanging += new EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(act.DoLayerChanging);
            this.grid.BeforeDataBind += new EventHandler(act.doBindHistoryData);
            this.grid.RowRendering += new EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(act.doRowRendering);
            multiSelectColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doCheckBox);
            button2.Click += new EventHandler(act.doConfirm);
        }
    }
}
