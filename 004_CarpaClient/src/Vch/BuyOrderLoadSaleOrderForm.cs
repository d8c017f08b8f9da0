/*
 * Collects a query form's filter editors, two grids and several buttons by name and connects their
 * events to a BuyOrderLoadSaleOrderAction. The form's own Loaded event runs doLoaded, and btnQuery
 * runs doQuery. The main grid hooks cell rendering, a post-bind SelectAll and the check changes of
 * its multi-select column. The second grid, gridptype, and the RedTip label are fetched without
 * events, while btnShowBill and btnPtypeConfirm lead to their own handlers. Most of the fields are
 * filter editors: dates, drop-downs, selectors and text boxes.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System.Windows;

namespace CarpaClient.Vch
{
    public class BuyOrderLoadSaleOrderForm:Form
    {
        /// <summary>
        /// This hidden field has no visible editor; it is assigned here by lookup and has no event.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField oldbilltype;
        internal Galbenia.Windows.Controls.DateEdit startDate;
        internal Galbenia.Windows.Controls.DateEdit endDate;
        internal Galbenia.Windows.Controls.DropDownEdit orderState;
        internal Galbenia.Windows.Controls.Button btnQuery;
        /// <summary>
        /// The selector editors from here down to ptypeFullName have no subscriptions in this
        /// class, so their values can only be reached through these fields.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.DateEdit reachDate;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit areatypeid;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.XWSelectorEdit checkeFullName;
        internal Galbenia.Windows.Controls.TextEdit billcode;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        internal Galbenia.Windows.Controls.TextEdit explain;
        internal Galbenia.Windows.Controls.TextEdit comment;
        internal Galbenia.Windows.Controls.CheckBox loadcomplete;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWGrid gridptype;
        internal Galbenia.Windows.Controls.Label RedTip;
        internal Galbenia.Windows.Controls.Button btnShowBill;
        internal Galbenia.Windows.Controls.Button btnPtypeConfirm;
        
        /// <summary>
        /// All the lookups run before the cast and the subscriptions, so every field is set by the
        /// time any handler is attached.
        /// </summary>
        protected override void InitializeAction()
        {
            this.oldbilltype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("oldbilltype");
            this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.orderState = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("orderState");
            this.btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.reachDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("reachDate");
            this.ktypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            this.areatypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("areatypeid");
            this.btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            this.etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.checkeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("checkeFullName");
            this.billcode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("billcode");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.explain = base.GetControl<Galbenia.Windows.Controls.TextEdit>("explain");
            this.comment = base.GetControl<Galbenia.Windows.Controls.TextEdit>("comment");
            this.loadcomplete = base.GetControl<Galbenia.Windows.Controls.CheckBox>("loadcomplete");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is found under its own key and lives only in this method,
            // where its Change is wired below.
            Galbenia.Windows.Controls.MultiSelectColumn o_multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.gridptype = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridptype");
            this.RedTip = base.GetControl<Galbenia.Windows.Controls.Label>("RedTip");
            this.btnShowBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
            this.btnPtypeConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnPtypeConfirm");

            BuyOrderLoadSaleOrderAction action = ((BuyOrderLoadSaleOrderAction)(base.Action));
            // Loaded belongs to the form itself (base), not to a control, so doLoaded is driven by
            // the form loading rather than by a user's click.
            base.Loaded += new System.EventHandler(action.doLoaded);
            this.btnQuery.Click += new System.EventHandler(action.doQuery);
            // CellRendering calls doCellRendering as each cell is drawn, so the action can handle
            // cells one at a time.
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs >(action.doCellRendering);
            // SelectAll runs after each data bind of grid, so every newly loaded result passes
            // through it.
            this.grid.AfterDataBind += new EventHandler(action.SelectAll);
            // doChkChecked receives the multi-select column's Change with ColumnChangeEventArgs;
            // this is separate from the whole-grid SelectAll hook above.
            o_multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChkChecked);
            this.btnShowBill.Click += new System.EventHandler(action.doShowBill);
            this.btnPtypeConfirm.Click += new System.EventHandler(action.doPtypeConfirm);
        }
    }
}
