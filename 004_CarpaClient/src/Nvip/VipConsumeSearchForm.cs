/*
 * Fetches the hidejf check box into a field and casts the form's Action to VipConsumeSearchAction,
 * attaching no event handlers.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Nvip
{
    public class VipConsumeSearchForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            hidejf = this.GetControl<CheckBox>("hidejf");
            VipConsumeSearchAction acm = (VipConsumeSearchAction)base.Action;
        }
        internal CheckBox hidejf;
    }
}
