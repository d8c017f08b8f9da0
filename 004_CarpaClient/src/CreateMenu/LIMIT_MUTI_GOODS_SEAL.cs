/*
 * Runs StockStatusInputAction with ExecuteModal, pointing it at the multi-stock status list page
 * through the durl parameter.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Stock;
using CarpaClient.Plug;
using CarpaClient.QP.Stat;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_MUTI_GOODS_SEAL : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(StockStatusInputAction));
            // LIMIT_STORAGE_BALANCE and LIMIT_STORAGE_DISTRIBUTE reuse StockStatusInputAction with
            // other durl values, so this value is what sets this menu item apart.
            act.PageParams["durl"] = "~/Stock/MultiStockStatusList.gaml";
            act.ExecuteModal();
        }
    }
}
