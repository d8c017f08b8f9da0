/*
 * Menu entry that opens an InnerStockTranAction page as an MDI window, with its type page
 * parameter set to "out".
 */
namespace CarpaClient.CreateMenu
{
    public class STYPE_ALLOTOUT_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction page = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Stock.InnerStockTranAction), new object[0]);
            page.PageParams["type"] = "out";
            page.ExecuteMDI();
        }
    }
}
