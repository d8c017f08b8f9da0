/*
 * Connects a result form to its BuyOrderNotCompleteQueryAction. InitializeAction resolves a hidden
 * field, labels, a text label, an RFGrid and four buttons by name. The grid's bind, row
 * double-click, mouse-enter and row-rendering events are forwarded to the action, and so is each
 * button's click. The two buttons with a double-underscore name are held only in locals, while
 * orderToBillBtn and btnDraftData are also stored in fields.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Buy
{
    public class BuyOrderNotCompleteQueryForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            this.stypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            // startdate and enddate are Label controls on this form, not the DateEdit controls
            // that BuyOrderNotCompleteQueryInputForm uses for the same names.
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.bzcid = base.GetControl<Galbenia.Windows.Controls.Label>("bzcid");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.orderToBillBtn = base.GetControl<Galbenia.Windows.Controls.Button>("orderToBillBtn");
            this.btnDraftData = base.GetControl<Galbenia.Windows.Controls.Button>("btnDraftData");
            BuyOrderNotCompleteQueryAction action = (BuyOrderNotCompleteQueryAction)this.Action;
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            // RowMouseEnter and RowRendering use the generic EventHandler<T>, so the action
            // receives row-specific event args; the other events pass plain EventArgs.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            button1.Click += new System.EventHandler(action.doQuery);
            // button2 runs doShowGoodsStock and button1 runs doQuery; neither button is stored in
            // a field.
            button2.Click += new System.EventHandler(action.doShowGoodsStock);
            this.orderToBillBtn.Click += new System.EventHandler(action.doOrderToBill);
            this.btnDraftData.Click += new System.EventHandler(action.doShowDraftData);
        }

        internal Galbenia.Windows.Controls.HiddenField stypeid;

        internal Galbenia.Windows.Controls.Label startdate;

        internal Galbenia.Windows.Controls.Label enddate;

        internal Galbenia.Windows.Controls.TextLabel stype;

        internal Galbenia.Windows.Controls.Label bzcid;

        internal CarpaClient.Controls.RFGrid grid;

        internal Galbenia.Windows.Controls.Button orderToBillBtn;

        internal Galbenia.Windows.Controls.Button btnDraftData;
    }
}
