/*
 * Shows other-in bill details. Two date labels, a panel, two text labels and an RFGrid are looked
 * up by name. Both the grid and a button open a bill through OtherInBillDetailAction.doShowBill.
 */
using System;

namespace CarpaClient.OtherInOutBill
{
    public class OtherInBillDetailForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.HPanel HPanel;
        internal Galbenia.Windows.Controls.TextLabel ptype;
        internal Galbenia.Windows.Controls.TextLabel ktype;
        /// <summary>
        /// The grid is the CarpaClient.Controls.RFGrid type rather than XWGrid, so its lookup
        /// passes that type.
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.ptype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("ptype");
            this.ktype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("ktype");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            OtherInBillDetailAction act = (OtherInBillDetailAction)this.Action;
            // doFormLoading is the only form-level hook bound here; Loaded is not subscribed.
            this.Loading += new EventHandler(act.doFormLoading);
            // Row double-click and the "__button1" click both call doShowBill. RowMouseEnter
            // passes hovered rows to doRowMouseEnter, and AfterDataBind lets doAfterDataBind run
            // once the grid has bound its data.
            this.grid.RowDoubleClick += new EventHandler(act.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            this.grid.AfterDataBind += new EventHandler(act.doAfterDataBind);
            button1.Click += new EventHandler(act.doShowBill);
        }
    }
}
