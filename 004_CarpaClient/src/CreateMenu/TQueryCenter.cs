using Proxy.CarpaClient.Code;
using CarpaClient;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClientScheme.CarpaClient.Common;
using CarpaClientScheme.Controls;
using CarpaClient.Report;
using CarpaClientScheme.Input;
using Galbenia.Windows.BelnoRel.Flash.Chart;
using CarpaServer.Common.Proxy;
using CarpaClient.Reportp;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 查询中心报表
    /// </summary>
    class TQueryCenter : BaseMenu
    {

        internal override void ExecuteCreatPage()
        {
            SearchCenterAction action = new SearchCenterAction();
            // The "isqeury" key is passed on under the same spelling the search page reads.
            action.PageParams["isqeury"] = ExecuteParam.GetValue<string>("isqeury");
            action.ExecuteMDI();
        }
    }
}
