/*
 * Builds an EshopRegisterBindAction from its Type through ObjectFactory.Create and runs it with
 * ExecuteModal.
 */
using CarpaClient.Plug;


using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.ShopExchange;



using SelneFen.Other.EShop;
namespace CarpaClient.CreateMenu

{
    public class LIMIT_ESHOP_REGISTER:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            // The type is written with its full namespace, so the CarpaClient.ShopExchange class
            // is used whatever the other imported namespaces contain.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.ShopExchange.EshopRegisterBindAction));

            action.ExecuteModal();

        }

    }

}
