/*
 * Runs StockAgeAnalyseInputAction with ExecuteModal. No page parameters or owner form are given,
 * the same as the data-range stock age menu.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCKAGE_ANALYSE_QUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            //直接定位到查询条件窗口
            PageAction act =ObjectFactory.Create<PageAction>(typeof(StockAgeAnalyseInputAction));

            //弹出窗口
            act.ExecuteModal();
        }
    }
}
