/*
 * ObjectFactory.Create builds a PtypeInfoDownloadAction from its Type and returns it as a
 * PageAction. That action is then run with ExecuteMDI, with no parameters set.
 */
using CarpaClient.Plug;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.WdShop;

namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 企E购商品资料下载列表(公测)

    /// </summary>

    public class LIMIT_WDSHOP_PTYPE_DOWNLOAD:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeInfoDownloadAction));

            action.ExecuteMDI();

        }

    }

}
