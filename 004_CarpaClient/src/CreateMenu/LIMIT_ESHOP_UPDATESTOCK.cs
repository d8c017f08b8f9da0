/*
 * ObjectFactory.Create builds an EshopGoodsStockUpdateAction from its Type and returns it as a
 * PageAction. That action is then run with ExecuteMDI, with no parameters set.
 */
using CarpaClient.Plug;


using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.ShopExchange;



namespace CarpaClient.CreateMenu

{
    public class LIMIT_ESHOP_UPDATESTOCK:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(EshopGoodsStockUpdateAction));

            action.ExecuteMDI();

        }

    }

}
