/*
 * Shows the StockBatchDetailInput page by its path through PageManager.ShowModal, without building
 * a PageAction or passing any parameters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Plug;

using Galbenia.Windows.Controls;
using CarpaClient.Stock;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCKREPORT_GOODSNUMBERDETAIL : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            PageManager.ShowModal("~/Stock/StockBatchDetailInput.gaml");
            
        }
    }
}
