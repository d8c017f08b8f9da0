/*
 * Menu entry that creates the InOutStockTotalInputAction condition page through the object factory
 * and shows it modally, without setting any page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Stock;
    using Galbenia.Windows.Controls;

    public class LIMIT_GOODS_COLLECT_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(InOutStockTotalInputAction), new object[0]).ExecuteModal();
        }
    }
}
