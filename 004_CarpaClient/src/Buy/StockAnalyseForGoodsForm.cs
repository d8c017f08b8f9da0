/*
 * Wires a query screen to its action object. InitializeAction fetches each named filter control
 * and the grid into internal fields, keeps the three numbered buttons as locals, then casts Action
 * and subscribes its ShowData, ShowList and ShowDetail methods to those buttons' clicks. The
 * internal fields can be read by other types in the same assembly, including the action.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Buy
{
    public class StockAnalyseForGoodsForm : Form
    {
        #region InitializeAction Method

        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal CheckBox DisplayStoped;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sPtype;
        internal DropDownEdit Opid2;
        internal DropDownEdit Opid3;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Branch = GetControl<XWSelectorEdit>("Branch");
            sKtype = GetControl<XWSelectorEdit>("sKtype");
            DisplayStoped = GetControl<CheckBox>("DisplayStoped");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            Opid2 = GetControl<DropDownEdit>("Opid2");
            Opid3 = GetControl<DropDownEdit>("Opid3");
            // Buttons found by generated names stay local; after their clicks are subscribed, no
            // field here holds them.
            Button doStat = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Button ShowList = GetControl<Button>("__button2");
            Button ShowDetail = GetControl<Button>("__button3");
            // This cast throws InvalidCastException if the form was given any other action type,
            // so the form and its action class must be paired.
            StockAnalyseForGoodsAction action = (StockAnalyseForGoodsAction)Action;
            doStat.Click += new EventHandler(action.ShowData);
            ShowList.Click += new EventHandler(action.ShowList);
            ShowDetail.Click += new EventHandler(action.ShowDetail);
        }
        #endregion
    }
}
