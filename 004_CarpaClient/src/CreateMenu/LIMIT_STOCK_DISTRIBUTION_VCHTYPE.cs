/*
 * Opens StockTransportBillAction through ActionFormEvent.doExecuteMDI with the menu's _Form,
 * instead of showing a modal input page.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCK_DISTRIBUTION_VCHTYPE: BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(StockTransportBillAction)), _Form);
        }
    }
}
