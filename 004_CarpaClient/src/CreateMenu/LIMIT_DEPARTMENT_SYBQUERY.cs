/*
 * Opens Js_DepartGainReportAction with ExecuteMDI. It adds three entries to the action's existing
 * PageParams: an empty period, plus the stypeid and sfullname read from UserInfo when the menu
 * runs.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_DEPARTMENT_SYBQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Js_DepartGainReportAction), new object[0]);
            action.PageParams.Add("period", "");
            action.PageParams.Add("stypeid", UserInfo.StypeID);
            action.PageParams.Add("sfullname", UserInfo.SFullName);
            action.ExecuteMDI();
        }
    }
}
