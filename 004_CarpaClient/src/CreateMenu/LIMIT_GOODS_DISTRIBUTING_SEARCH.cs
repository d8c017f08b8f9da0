/*
 * Opens the shared StockStatusInputAction condition page modally for the stock distribution list.
 * Before showing it, the page gets the list's gaml path in durl, MainAction.DefaultStypeId as
 * stypeid and the current UserInfo.UserID as etypeid.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_GOODS_DISTRIBUTING_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction page = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Common.StockStatusInputAction), new object[0]);
            page.PageParams["durl"] = "~/Stock/StockDistributingList.gaml";
            page.PageParams["stypeid"] = CarpaClient.MainAction.DefaultStypeId;
            page.PageParams["etypeid"] = CarpaClient.UserInfo.UserID;
            page.ExecuteModal();
        }
    }
}
