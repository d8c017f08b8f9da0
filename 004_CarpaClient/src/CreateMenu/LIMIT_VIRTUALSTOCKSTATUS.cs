/*
 * Reuses the shared StockStatusInputAction condition page for the virtual stock status list. Only
 * the durl parameter is set before the page is shown modally; stypeid and the other keys are left
 * unset.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_VIRTUALSTOCKSTATUS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction page = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Common.StockStatusInputAction), new object[0]);
            page.PageParams["durl"] = "~/Stock/VirtualStockStausList.gaml";
            page.ExecuteModal();
        }
    }
}
