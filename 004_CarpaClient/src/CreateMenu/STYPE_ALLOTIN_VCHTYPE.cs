/*
 * Menu entry that opens an InnerInStockTranAction page as an MDI window, with its type page
 * parameter set to "in".
 */
namespace CarpaClient.CreateMenu
{
    public class STYPE_ALLOTIN_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction page = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Stock.InnerInStockTranAction), new object[0]);
            page.PageParams["type"] = "in";
            page.ExecuteMDI();
        }
    }
}
