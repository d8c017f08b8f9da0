/*
 * Binds the filter controls, the break number settings and the DressGrid of a stock warning form.
 * It wires six events to a StockDMWarnAction: one selector button, two radio list changes and
 * three button clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Stock
{
    public class StockDMWarnForm : Form
    {
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        /// <summary>
        /// Pgroup is a plain SelectorEdit, unlike the XWSelectorEdit fields, and it is the only
        /// control whose ButtonClick is handled here.
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit Pgroup;
        internal Galbenia.Windows.Controls.CheckBox ContainStoped;
        internal Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
        internal Galbenia.Windows.Controls.XWSelectorEdit mCtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit mWtype;
        /// <summary>
        /// Changes to BreakNumMode go to doChange, while BreakNum itself gets no handler in this
        /// class.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList BreakNumMode;
        internal Galbenia.Windows.Controls.NumberEdit BreakNum;
        internal DressGrid grid;

        public StockDMWarnForm()
        {
        }

        protected override void InitializeAction()
        {
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            sKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            Pgroup = GetControl<Galbenia.Windows.Controls.SelectorEdit>("Pgroup");
            ContainStoped = GetControl<Galbenia.Windows.Controls.CheckBox>("ContainStoped");
            rblDisplayMode = GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            mCtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mCtype");
            mWtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mWtype");
            BreakNumMode = GetControl<Galbenia.Windows.Controls.RadioButtonList>("BreakNumMode");
            BreakNum = GetControl<Galbenia.Windows.Controls.NumberEdit>("BreakNum");
            // The locals follow the handler each one gets: __button1 feeds ShowData, __button2
            // SaveToDraft and __button3 SaveToOrder. These names are positional in the layout.
            var queryButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<DressGrid>("grid");
            var draftButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var orderButton = GetControl<Galbenia.Windows.Controls.Button>("__button3");

            // The cast fails with InvalidCastException for any other action type. Each
            // subscription below is added once per call of this method, so the method must run
            // only once per form.
            var action = (StockDMWarnAction)Action;
            Pgroup.ButtonClick += action.PtypeGroupClicked;
            rblDisplayMode.Change += action.DoChangeDisplayMode;
            BreakNumMode.Change += action.doChange;
            queryButton.Click += action.ShowData;
            draftButton.Click += action.SaveToDraft;
            orderButton.Click += action.SaveToOrder;
        }
    }
}
