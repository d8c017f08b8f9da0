/*
 * Wires a statistics screen to its action. The date range, the RetailOrCost check box, the
 * selectors, the hidden ReplaceText field and the grid become internal fields. Five numbered
 * buttons stay local, and each is bound to one action method: ShowData, ShowList, DetailAccount,
 * SingleDetail and TruncateData.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class AllPowerChangeStatForm : Form
    {
        #region InitializeAction Method

        internal DateEdit startdate;
        internal DateEdit enddate;
        internal CheckBox RetailOrCost;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit mKtype;
        internal XWSelectorEdit sPtype;
        internal HiddenField ReplaceText;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            RetailOrCost = GetControl<CheckBox>("RetailOrCost");
            Branch = GetControl<XWSelectorEdit>("Branch");
            mKtype = GetControl<XWSelectorEdit>("mKtype");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            Button doStat = GetControl<Button>("__button1");
            ReplaceText = GetControl<HiddenField>("ReplaceText");
            grid = GetControl<XWGrid>("grid");
            // Local names differ from handler names here: ShowDetail calls ShowList, dotatic calls
            // DetailAccount and dostate calls SingleDetail. Trace each button by its handler, not
            // by its variable.
            Button ShowDetail = GetControl<Button>("__button2");
            Button dotatic = GetControl<Button>("__button3");
            Button dostate = GetControl<Button>("__button4");
            Button TruncateData = GetControl<Button>("__button5");
            AllPowerChangeStatAction action = (AllPowerChangeStatAction)Action;
            doStat.Click += new EventHandler(action.ShowData);
            ShowDetail.Click += new EventHandler(action.ShowList);
            dotatic.Click += new EventHandler(action.DetailAccount);
            dostate.Click += new EventHandler(action.SingleDetail);
            TruncateData.Click += new EventHandler(action.TruncateData);
        }
        #endregion
    }
}
