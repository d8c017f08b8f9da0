/*
 * Connects a paged list to its action. After resolving the branch panel, the date range, the
 * sPtype selector, two drop-downs, the grid and the pager, it hooks OpTypeID changes, the query
 * button, the grid's summary load, page changes and the picture button to action methods.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.SaleSystem
{
    public class USaleDistributeForListForm : Form
    {
        #region InitializeAction Method

        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal DropDownEdit OpTypeID;
        internal DropDownEdit OpID;
        internal XWGrid grid;
        internal DataPager dataPager;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            BranchGroup = GetControl<HPanel>("BranchGroup");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            OpTypeID = GetControl<DropDownEdit>("OpTypeID");
            OpID = GetControl<DropDownEdit>("OpID");
            Button doStat = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            dataPager = GetControl<DataPager>("dataPager");
            Button btnSendpicture = GetControl<Button>("__button2");
            USaleDistributeForListAction action = (USaleDistributeForListAction)Action;
            // Only OpTypeID gets a change handler; changing OpID raises nothing that is bound
            // here.
            OpTypeID.Change += new EventHandler(action.doOpTypeChange);
            doStat.Click += new EventHandler(action.doStat);
            grid.SummaryLoaded += new EventHandler(action.DoSummaryLoaded);
            // Page changes go through DoPageIndexChanged, a separate path from the doStat query
            // button.
            dataPager.PageIndexChanged += new EventHandler(action.DoPageIndexChanged);
            btnSendpicture.Click += new EventHandler(action.Showpicture);
        }
        #endregion
    }
}
