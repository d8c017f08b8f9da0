/*
 * ObjectFactory.Create builds an EshopNavigationAction from its Type, and the result is run with
 * ExecuteModal without any parameters.
 */
using CarpaClient.Plug;


using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.ShopExchange;



namespace CarpaClient.CreateMenu

{
    public class LIMIT_ESHOP_INIT :BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(EshopNavigationAction));

            action.ExecuteModal();

        }

    }

}
