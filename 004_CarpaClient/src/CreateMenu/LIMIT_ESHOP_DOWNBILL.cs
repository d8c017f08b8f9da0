/*
 * ObjectFactory.Create builds an EshopOrderBillDownloadDetailAction from its Type, and the result
 * is run with ExecuteMDI without any parameters.
 */
using CarpaClient.Plug;


using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.ShopExchange;



namespace CarpaClient.CreateMenu

{
    public class LIMIT_ESHOP_DOWNBILL:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(EshopOrderBillDownloadDetailAction));

            action.ExecuteMDI();

        }

    }

}
