/*
 * Shows "~/Sale/SalesReceiptsQueryInput.gaml" modally through PageManager.ShowModal. The page is
 * addressed by path rather than through a PageAction.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_SALE_GETMONEY_CONDITION_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageManager.ShowModal("~/Sale/SalesReceiptsQueryInput.gaml");
        }
    }
}
