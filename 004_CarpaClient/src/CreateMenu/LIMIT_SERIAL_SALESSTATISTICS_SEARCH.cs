/*
 * Creates QuerySerialSalesStatisticsAction through ObjectFactory and shows it modally through its
 * own ExecuteModal, with no parameters.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Sale;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_SERIAL_SALESSTATISTICS_SEARCH:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(QuerySerialSalesStatisticsAction));
            ac.ExecuteModal();
        }
    }
}
