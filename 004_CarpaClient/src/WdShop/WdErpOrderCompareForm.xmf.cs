/*
 * Binds a filter form to its WdErpOrderCompareAction. The filter drop-down, the two dates, the
 * checkbox and the grid are only fetched and exposed as fields. The single button's Click is the
 * form's only event subscription.
 */
using System;
namespace CarpaClient.WdShop
{
    public class WdErpOrderCompareForm : global::Galbenia.Windows.Controls.Form
    {
        internal global::Galbenia.Windows.Controls.DropDownEdit FilterType;
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        internal global::Galbenia.Windows.Controls.CheckBox shownotmatch;
        internal global::Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            FilterType = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("FilterType");
            startdate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            shownotmatch = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("shownotmatch");
            // __button1 stays local because nothing beyond its Click wiring needs it.
            global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // The cast throws InvalidCastException for any other Action type, so doQueryCond is
            // then never attached.
            WdErpOrderCompareAction ac = (WdErpOrderCompareAction)base.Action;
            __button1.Click += new System.EventHandler(ac.doQueryCond);
        }
    }
}
