/*
 * ObjectFactory.Create builds a WdShopConfigAction from its Type and returns it as a PageAction.
 * That action is then run with ExecuteModal, with no parameters set.
 */
using CarpaClient.Plug;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.WdShop;

namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 企E购基本信息设置（公测）

    /// </summary>

    public class LIMIT_WDSHOP_CONFIG:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(WdShopConfigAction));

            action.ExecuteModal();

        }

    }

}
