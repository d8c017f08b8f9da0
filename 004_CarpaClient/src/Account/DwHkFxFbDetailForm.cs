/*
 * Connects a detail form's date labels and grid to a DwHkFxFbDetailAction, with no loading
 * handler. The grid's row double-click and the single button both call doShowBill, and row hover
 * goes to doRowMouseEnter.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Account
{
    public class DwHkFxFbDetailForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button bill = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            DwHkFxFbDetailAction _action = ((DwHkFxFbDetailAction)(this.Action));

            // doShowBill is attached to two sources, so any change to it affects both the
            // double-click path and the button path.
            this.grid.RowDoubleClick += _action.doShowBill;
            this.grid.RowMouseEnter += _action.doRowMouseEnter;
            bill.Click += _action.doShowBill;
        }
    }
}
