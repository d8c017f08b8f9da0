/*
 * Binds a date range, a retail-or-cost check box, three selectors, a hidden ReplaceText field and
 * the grid of a statistics list form. It sends the clicks of four unnamed buttons to an
 * AllPowerChangeStatListAction and gives no other control an event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Stock
{
    public class AllPowerChangeStatListForm : Form
    {
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.CheckBox RetailOrCost;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit mKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.HiddenField ReplaceText;
        internal Galbenia.Windows.Controls.XWGrid grid;

        public AllPowerChangeStatListForm()
        {
        }

        protected override void InitializeAction()
        {
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            RetailOrCost = GetControl<Galbenia.Windows.Controls.CheckBox>("RetailOrCost");
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            mKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mKtype");
            sPtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            // The buttons are kept as locals named after their handlers. Because __button1 to
            // __button4 are positional, reordering them in the layout silently changes which
            // action a click runs.
            var queryButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // ReplaceText is looked up between the buttons, but like the other fields it gets no
            // handler.
            ReplaceText = GetControl<Galbenia.Windows.Controls.HiddenField>("ReplaceText");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            var detailAccountButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var singleDetailButton = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            var truncateButton = GetControl<Galbenia.Windows.Controls.Button>("__button4");

            // The cast throws InvalidCastException unless Action is an
            // AllPowerChangeStatListAction. Each of the four handlers is attached once per call of
            // this method.
            var action = (AllPowerChangeStatListAction)Action;
            queryButton.Click += action.ShowData;
            detailAccountButton.Click += action.DetailAccount;
            singleDetailButton.Click += action.SingleDetail;
            truncateButton.Click += action.TruncateData;
        }
    }
}
