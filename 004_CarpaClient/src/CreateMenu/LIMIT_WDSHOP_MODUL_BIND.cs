/*
 * ObjectFactory.Create builds a WdShopBindAction from its Type and returns it as a PageAction.
 * That action is then run with ExecuteModal, with no parameters set.
 */
using CarpaClient.Plug;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.WdShop;

namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 企E购模块绑定（公测）

    /// </summary>

    public class LIMIT_WDSHOP_MODUL_BIND:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(WdShopBindAction));

            action.ExecuteModal();

        }

    }

}
