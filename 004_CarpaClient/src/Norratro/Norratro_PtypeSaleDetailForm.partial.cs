/*
 * Binds a detail form to Norratro_PtypeSaleDetailAction. It stores lblData, an RFGrid,
 * btnHiddenZero and btnShowZero in fields. It then routes the grid's row double-click and row
 * mouse-enter events, and each button's click, to the action.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Norratro
{
    public class Norratro_PtypeSaleDetailForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            this.lblData = base.GetControl<Galbenia.Windows.Controls.Label>("lblData");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnHiddenZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Norratro_PtypeSaleDetailAction action = (Norratro_PtypeSaleDetailAction)this.Action;
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // The two buttons are wired to separate handlers, doHiddenZeroQty and doShowZeroQty,
            // rather than to a single toggle.
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
        }

        internal Galbenia.Windows.Controls.Label lblData;

        internal CarpaClient.Controls.RFGrid grid;

        internal Galbenia.Windows.Controls.Button btnHiddenZero;

        internal Galbenia.Windows.Controls.Button btnShowZero;
    }
}
