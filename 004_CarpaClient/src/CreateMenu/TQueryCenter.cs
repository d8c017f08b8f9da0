/*
 * Opens the query center page as an MDI window, without a condition dialog.
 */
using CarpaClient;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Report;
using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;
using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 查询中心报表
    /// </summary>
    class TQueryCenter : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            SearchCenterAction action = new SearchCenterAction();
            // The menu's "isqeury" value is passed through unchanged under the same key.
            action.PageParams["isqeury"] = ExecuteParam.GetValue<string>("isqeury");
            action.ExecuteMDI();
        }
    }
}
