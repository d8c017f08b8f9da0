/*******************************************************************************
*** 文 件 名 : UQueryCustExchangelServiceProxy.cs
*** 功能描述 : 查询会员换货情况服务适配程序
            (服务路径：CarpaServer/CarpaServer.SaleSystem.UQueryCustExchangelService.ajax)
*** 完成日期 : 2022-11-18 14:16:03
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.SaleSystem.Proxy
{
    /// <summary>
    /// Proxy with a constructor only, adding no calls beyond those PageServiceProxy offers.
    /// </summary>
    public class UQueryCustExchangelServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds this instance to the UQueryCustExchangelService path.
        /// </summary>
        public UQueryCustExchangelServiceProxy()
            : base("CarpaServer/CarpaServer.SaleSystem.UQueryCustExchangelService.ajax")
        {
        }
    }
}
