/*
 * ObjectFactory.Create builds a WDOperatorSyncAction from its Type and returns it as a PageAction.
 * That action is then run with ExecuteMDI, with no parameters set.
 */
using CarpaClient.Plug;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.WdShop;

namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 企E购操作员同步（公测）

    /// </summary>

    public class LIMIT_WDSHOP_OPERATOR_SYSC:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(WDOperatorSyncAction));

            action.ExecuteMDI();

        }

    }

}
