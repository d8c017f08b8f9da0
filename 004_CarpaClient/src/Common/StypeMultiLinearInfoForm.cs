/*
 * Lets StypeMultiLinearInfoAction filter the grid through doFilter, triggered either by Enter in
 * the filter box or by the first button. The second button confirms through doConfirm.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.Common
{
    public class StypeMultiLinearInfoForm : Form
    {
        internal TextEdit filter;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            filter = GetControl<TextEdit>("filter");
            GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            GetControl<Button>("__button2");
            StypeMultiLinearInfoAction action = (StypeMultiLinearInfoAction)Action;
			filter.EnterPress += action.doFilter;
			GetControl<Button>("__button1").Click += action.doFilter;
			GetControl<Button>("__button2").Click += action.doConfirm;
        }
    }
}
