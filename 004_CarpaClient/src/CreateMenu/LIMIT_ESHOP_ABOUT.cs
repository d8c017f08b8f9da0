/*
 * ObjectFactory.Create builds an EshopVersionAction from its Type and returns it as a PageAction.
 * That action is then run with ExecuteModal, with no parameters set.
 */
using CarpaClient.Plug;


using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.ShopExchange;



using SelneFen.Other.EShop;
namespace CarpaClient.CreateMenu

{
    public class LIMIT_ESHOP_ABOUT:BaseMenu

    {

        public override void ExecuteCreatPage()

        {

           PageAction action = ObjectFactory.Create<PageAction>(typeof(EshopVersionAction));

           action.ExecuteModal();

        }



    }

}
