/*
 * Binds the detail form's two labels, its grid and its print button to an EmpHkFxDetailAction.
 * Both a row double-click and a click on the button end in the same handler, doShowBill.
 */
namespace CarpaClient.Account
{
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;
    using System.Runtime.CompilerServices;

    public class EmpHkFxDetailForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal RFGrid grid;

        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.grid = base.GetControl<RFGrid>("grid");
            Button printbtn = base.GetControl<Button>("__button1");
            // The cast throws if Action is of another type, and then no handler is attached.
            EmpHkFxDetailAction action = (EmpHkFxDetailAction) base.Action;
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            printbtn.Click += new EventHandler(action.doShowBill);
        }
    }
}
