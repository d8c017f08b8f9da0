/*
 * Binds the startdate and enddate labels and a grid by name, then routes events to
 * EmpHkFxFbDetailAction. doShowBill is reached both by a row double-click and by __button1, so a
 * change to that handler affects both routes.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;


using Galbenia.Windows.Controls;


namespace CarpaClient.Account
{
    public class EmpHkFxFbDetailForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal XWGrid grid;

        public EmpHkFxFbDetailForm()
        {
        }

        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.grid = this.GetControl<XWGrid>("grid");

            Button __button1 = this.GetControl<Button>("__button1");

            EmpHkFxFbDetailAction action = (EmpHkFxFbDetailAction)this.Action;
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new EventHandler(action.doShowBill);
        }
    }
}
