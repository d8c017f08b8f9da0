/*
 * Resolves a filter box, a search button, a grid and a second button into internal fields so other
 * code can reach them. It then casts the form's action to SalePlanSelectorAction, and this method
 * attaches no event handlers.
 */
using CarpaClient.ReportSelectorBase;

namespace SelneFen.ReportSelectorBase
{

    public class SalePlanSelectorForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.Button search;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btn;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            filter = GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            search = GetControl<Galbenia.Windows.Controls.Button>("search");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btn = GetControl<Galbenia.Windows.Controls.Button>("btn");
			var 动作=(SalePlanSelectorAction)this.Action;
		}
    }
}
