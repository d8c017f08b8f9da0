/*
 * Menu entry that creates the StockCheckInputAction page through the object factory and shows it
 * modally, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCKCHECK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction page = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Stock.StockCheckInputAction), new object[0]);
            page.ExecuteModal();
        }
    }
}
