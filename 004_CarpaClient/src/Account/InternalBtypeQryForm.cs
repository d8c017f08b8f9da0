/*
 * Looks up the query screen's title panel and label, two BCtype selectors, date range, grid and
 * two buttons by name. It then hooks BCtype changes, search, detail and row deletion to
 * InternalBtypeQryAction. Only BCtype has a Change handler here; BCtype2 is only bound.
 */
using Galbenia.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class InternalBtypeQryForm : Form
    {
        internal HPanel hpBillTitle;
        internal Label BillTitle;
        internal XWSelectorEdit BCtype;
        internal XWSelectorEdit BCtype2;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal Button btnSerch;
        internal XWGrid Grid;
        internal Button btnDetail;

        protected override void InitializeAction()
        {
            hpBillTitle = GetControl<HPanel>("hpBillTitle");
            BillTitle = GetControl<Label>("BillTitle");
            BCtype = GetControl<XWSelectorEdit>("BCtype");
            BCtype2 = GetControl<XWSelectorEdit>("BCtype2");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            btnSerch = GetControl<Button>("btnSerch");
            Grid = GetControl<XWGrid>("Grid");
            btnDetail = GetControl<Button>("btnDetail");
            // The explicit cast throws InvalidCastException if the form's action is of another
            // type, and then no handler below is attached.
            InternalBtypeQryAction Action = (InternalBtypeQryAction)base.Action;
            BCtype.Change += new System.EventHandler(Action.OnBCtypeChange);
            btnSerch.Click += new System.EventHandler(Action.btnSearch);
            // The handler receives a CancelEventArgs, whose Cancel property it can set while the
            // selected row is being deleted.
            Grid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(Action.SelectedRowDeleted);
            btnDetail.Click += new System.EventHandler(Action.btnDetail);
        }
    }
} 
