/*
 * Sets up the sale plan detail form by storing its date labels, type label and grid. The grid's
 * double-click and a separate button both open a bill through SalePlanDetailAction.doShowBill.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.SalePlan
{
    public class SalePlanDetailForm:Form
    {
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.stype = this.GetControl<TextLabel>("stype");
            this.grid = this.GetControl<XWGrid>("grid");
            Button button1 = this.GetControl<Button>("__button1");
            SalePlanDetailAction action = (SalePlanDetailAction)this.Action;
            // doShowBill is attached to both the grid double-click and button1's click, so it is
            // called with either the grid or the button as sender.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            // Row hover passes DataGridRowMouseEnterEventArgs to doRowMouseEnter through the
            // generic handler.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            button1.Click += new EventHandler(action.doShowBill);
        }
    }
}
