/*
 * ObjectFactory.Create builds a WdShopOrderDetailDownloadAction from its Type and returns it as a
 * PageAction. That action is then run with ExecuteMDI, with no parameters set.
 */
using CarpaClient.Plug;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.WdShop;

namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 企E购订单手工下载（公测）

    /// </summary>

    public class LIMIT_WDSHOP_BILL_HAND_SYSC:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(WdShopOrderDetailDownloadAction));

            action.ExecuteMDI();

        }

    }

}
