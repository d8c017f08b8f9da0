/*******************************************************************************
*** 文 件 名 : UJYDayReportServiceProxy.cs
*** 功能描述 : 零售业日报查询列表服务适配程序
            (服务路径：CarpaServer/CarpaServer.SaleSystem.UJYDayReportService.ajax)
*** 完成日期 : 2022-11-18 14:17:47
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.SaleSystem.Proxy
{
    /// <summary>
    /// Constructor-only proxy; every call it makes comes from PageServiceProxy.
    /// </summary>
    public class UJYDayReportServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds this instance to the UJYDayReportService path.
        /// </summary>
        public UJYDayReportServiceProxy()
            : base("CarpaServer/CarpaServer.SaleSystem.UJYDayReportService.ajax")
        {
        }
    }
}
