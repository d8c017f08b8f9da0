/*******************************************************************************
*** 文 件 名 : QueryOrderPTotalListForCharServiceProxy.cs
*** 功能描述 : 订购汇总查询服务形象图形报表序适配程序
            (服务路径：CarpaServer/CarpaServer.BillCenter.QueryOrderPTotalListForCharService.ajax)
*** 完成日期 : 2022-11-18 14:14:52
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.BillCenter.Proxy
{
    /// <summary>
    /// Proxy with only a constructor; every call it can make comes from PageServiceProxy.
    /// </summary>
    public class QueryOrderPTotalListForCharServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Points this instance at the QueryOrderPTotalListForCharService path.
        /// </summary>
        public QueryOrderPTotalListForCharServiceProxy()
            : base("CarpaServer/CarpaServer.BillCenter.QueryOrderPTotalListForCharService.ajax")
        {
        }
    }
}
