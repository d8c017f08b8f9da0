/*
 * Creates a StockInfoSyncAction from its Type and opens it through ActionFormEvent.doExecuteMDI.
 */
using CarpaClient.Plug;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.WdShop;

namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 企E购商店库存同步（公测）

    /// </summary>

    public class LIMIT_WDSHOP_STOCK_SYSC:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {
            // This is the two-argument form of the call: only the action and _Form are passed,
            // with no HashObject of parameters.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(StockInfoSyncAction)), _Form);

        }

    }

}
