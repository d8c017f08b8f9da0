/*
 * Creates InventoryStatisticsInputAction through ObjectFactory and runs it with ExecuteModal,
 * without page parameters or an owner form.
 */
using CarpaClient.Plug;
using CarpaClient.InventoryStatistics;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCK_JY_SUM_QUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            //直接定位到查询条件窗口
            PageAction act = ObjectFactory.Create<PageAction>(typeof(InventoryStatisticsInputAction));

            //弹出窗口
            act.ExecuteModal();
        }
    }
}
