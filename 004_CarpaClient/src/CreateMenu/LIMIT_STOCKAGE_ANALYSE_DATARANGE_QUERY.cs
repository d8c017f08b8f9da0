/*
 * Runs StockAgeInputAction with ExecuteModal. LIMIT_STOCKAGE_ANALYSE_QUERY follows the same steps
 * with StockAgeAnalyseInputAction instead.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;

using SelneFen.Stock;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            //直接定位到查询条件窗口
            PageAction act = ObjectFactory.Create<PageAction>(typeof(StockAgeInputAction));

            //弹出窗口
            act.ExecuteModal();
        }
    }
}
