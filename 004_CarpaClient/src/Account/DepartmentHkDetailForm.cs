/*
 * Binds the start and end date labels and the RFGrid. Row double-clicks and the __button1 click
 * are both routed to doShowBill, and row mouse-enter goes to doRowMouseEnter, on the
 * DepartmentHkDetailAction.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    public class DepartmentHkDetailForm : Form
    {
        internal Label startdate;

        internal Label enddate;

        internal RFGrid grid;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.grid = base.GetControl<RFGrid>("grid");
            Button button__button = base.GetControl<Button>("__button1");
            DepartmentHkDetailAction action = (DepartmentHkDetailAction)base.Action;
            // Double-clicking a row and pressing __button1 run the same doShowBill, so a change to
            // that handler affects both paths.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            button__button.Click += new EventHandler(action.doShowBill);
        }
    }
}
