/*
 * Opens StockPickBillAction through ActionFormEvent.doExecuteMDI with the menu's _Form, rather
 * than running a modal input page.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCK_PICKING_VCHTYPE:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(StockPickBillAction)), _Form);
        }
    }
}
