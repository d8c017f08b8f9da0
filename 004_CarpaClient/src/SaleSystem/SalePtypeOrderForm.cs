/*
 * Connects a sales query screen to its action. InitializeAction resolves the branch panel, two
 * pairs of date editors, the selectors and drop-downs, the grid and the previous and next layer
 * buttons into internal fields. It then attaches four numbered button clicks to the action's
 * doStat, ShowList, ShowDetail and ShowBtypeOrder methods. All lookups finish before any
 * subscription, so every control is already in its field when a handler is attached.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.SaleSystem
{
    public class SalePtypeOrderForm : Form
    {
        #region InitializeAction Method

        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        /// <summary>
        /// A second start and end date pair beside startdate and enddate; both pairs are exposed as
        /// fields for other code to read.
        /// </summary>
        internal DateEdit jhstartdate;
        internal DateEdit jhenddate;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal DropDownEdit OpID1;
        internal XWSelectorEdit Employee;
        internal DropDownEdit Filter;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal XWGrid grid;
        /// <summary>
        /// btnPre and btnNext are typed as layer navigation buttons; this method attaches no events
        /// to them.
        /// </summary>
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            BranchGroup = GetControl<HPanel>("BranchGroup");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            jhstartdate = GetControl<DateEdit>("jhstartdate");
            jhenddate = GetControl<DateEdit>("jhenddate");
            sKtype = GetControl<XWSelectorEdit>("sKtype");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            OpID1 = GetControl<DropDownEdit>("OpID1");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Filter = GetControl<DropDownEdit>("Filter");
            sOParenttype = GetControl<XWSelectorEdit>("sOParenttype");
            sOChildtype = GetControl<XWSelectorEdit>("sOChildtype");
            Button doStat = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            Button ShowList = GetControl<Button>("__button2");
            Button ShowDetail = GetControl<Button>("__button3");
            Button ShowBtypeOrder = GetControl<Button>("__button4");
            // The cast throws InvalidCastException for any other action type, before any click is
            // subscribed.
            SalePtypeOrderAction action = (SalePtypeOrderAction)Action;
            doStat.Click += new EventHandler(action.doStat);
            ShowList.Click += new EventHandler(action.ShowList);
            ShowDetail.Click += new EventHandler(action.ShowDetail);
            ShowBtypeOrder.Click += new EventHandler(action.ShowBtypeOrder);
        }
        #endregion
    }
}
