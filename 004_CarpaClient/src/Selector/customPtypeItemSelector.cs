/*
 * Subclass of PtypeItemSelector whose two overrides only call the base versions, so button click
 * and selection behave as in the base selector.
 */
using CarpaClient;
using CarpaClient.Selector;

namespace CarpaClient.Selector
{
    public class customPtypeItemSelector : PtypeItemSelector
    {
        protected override void DoButtonClick()
        {
            base.DoButtonClick();
        }

        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            return base.DoSelectorSelected(e);
        }
    }
}
