/*
 * ObjectFactory.Create builds an EshopBaseInfoSyncAction from its Type and returns it as a
 * PageAction. That action is then run with ExecuteModal, with no parameters set.
 */
using CarpaClient.Plug;


using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.ShopExchange;



namespace CarpaClient.CreateMenu

{
    public class LIMIT_ESHOP_SYNCBASEINFO:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(EshopBaseInfoSyncAction));

            action.ExecuteModal();

        }

    }

}
