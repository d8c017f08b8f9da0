/*
 * Shows the StockGoodsNumberinput page by its path through PageManager.ShowModal. No PageAction is
 * created and no parameters are passed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Stock;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCKBATCH_QUERY : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            PageManager.ShowModal("~/Base/StockGoodsNumberinput.gaml");
        }
    }
}
