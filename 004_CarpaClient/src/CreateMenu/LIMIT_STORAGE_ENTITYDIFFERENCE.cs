/*
 * Runs QueryFactAccountStockDifferenceAction with ExecuteModal and the menu's _Form. It passes the
 * user's StypeID rather than the MainAction.DefaultStypeId used by the storage list menus.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STORAGE_ENTITYDIFFERENCE:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(QueryFactAccountStockDifferenceAction));
            act.PageParams["stypeid"] = CarpaClient.UserInfo.StypeID;
            act.ExecuteModal(_Form);
        }
    }
}
