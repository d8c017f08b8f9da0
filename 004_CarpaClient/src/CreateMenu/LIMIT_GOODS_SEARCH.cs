/*
 * Opens the shared StockStatusInputAction condition page modally for the stock status list. It
 * sets the list's gaml path, showkcinfo to the string "1" and stypeid to
 * MainAction.DefaultStypeId.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_GOODS_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction page = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Common.StockStatusInputAction), new object[0]);
            page.PageParams["durl"] = "~/Stock/StockStatusList.gaml";
            page.PageParams["showkcinfo"] = "1";
            page.PageParams["stypeid"] = CarpaClient.MainAction.DefaultStypeId;
            page.ExecuteModal();
        }
    }
}
