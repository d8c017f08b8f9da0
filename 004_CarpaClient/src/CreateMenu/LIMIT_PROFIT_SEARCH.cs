/*
 * Opens Js_GainReportBaseAction with ExecuteMDI. A new HashObject holding sfullname and stypeid,
 * read from UserInfo when the menu runs, replaces the action's PageParams.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_PROFIT_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject obj2 = new HashObject();
            obj2["sfullname"] = UserInfo.SFullName;
            obj2["stypeid"] = UserInfo.StypeID;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Js_GainReportBaseAction), new object[0]);
            action.PageParams = obj2;
            action.ExecuteMDI();
        }
    }
}
