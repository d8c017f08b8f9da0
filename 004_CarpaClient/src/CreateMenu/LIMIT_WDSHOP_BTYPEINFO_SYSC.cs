/*
 * ObjectFactory.Create builds a BtypeInfoSyncAction from its Type and returns it as a PageAction.
 * That action is then run with ExecuteMDI, with no parameters set.
 */
using CarpaClient.Plug;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.WdShop;

namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 企E购会员资料同步（公测）

    /// </summary>

    public class LIMIT_WDSHOP_BTYPEINFO_SYSC:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(BtypeInfoSyncAction));

            action.ExecuteMDI();

        }

    }

}
