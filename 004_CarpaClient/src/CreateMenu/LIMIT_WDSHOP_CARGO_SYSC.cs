/*
 * ObjectFactory.Create builds a StockNumSyncAction from its Type and returns it as a PageAction.
 * That action is then run with ExecuteMDI, with no parameters set.
 */
using CarpaClient.Plug;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.WdShop;

namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 企E购跨店库存同步（公测）

    /// </summary>

    public class LIMIT_WDSHOP_CARGO_SYSC:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockNumSyncAction));

            action.ExecuteMDI();

        }

    }

}
