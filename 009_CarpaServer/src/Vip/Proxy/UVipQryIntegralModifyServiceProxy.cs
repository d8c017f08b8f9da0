/*******************************************************************************
*** 文 件 名 : UVipQryIntegralModifyServiceProxy.cs
*** 功能描述 : 会员积分修改信息查询列表服务适配程序
            (服务路径：CarpaServer/CarpaServer.Vip.UVipQryIntegralModifyService.ajax)
*** 完成日期 : 2022-11-18 14:14:24
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vip.Proxy
{
    /// <summary>
    /// Proxy with a constructor only; its calls come solely from PageServiceProxy.
    /// </summary>
    public class UVipQryIntegralModifyServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds this instance to the UVipQryIntegralModifyService path.
        /// </summary>
        public UVipQryIntegralModifyServiceProxy()
            : base("CarpaServer/CarpaServer.Vip.UVipQryIntegralModifyService.ajax")
        {
        }
    }
}
