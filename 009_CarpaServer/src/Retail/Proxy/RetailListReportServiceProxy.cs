/*******************************************************************************
*** 文 件 名 : RetailListReportServiceProxy.cs
*** 功能描述 : 零售查询报表服务适配程序
            (服务路径：CarpaServer/CarpaServer.Retail.RetailListReportService.ajax)
*** 完成日期 : 2022-11-18 14:16:29
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Retail.Proxy
{
    /// <summary>
    /// Constructor-only proxy; it has no calls of its own beyond what PageServiceProxy supplies.
    /// </summary>
    public class RetailListReportServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds this instance to the RetailListReportService path.
        /// </summary>
        public RetailListReportServiceProxy()
            : base("CarpaServer/CarpaServer.Retail.RetailListReportService.ajax")
        {
        }
    }
}
