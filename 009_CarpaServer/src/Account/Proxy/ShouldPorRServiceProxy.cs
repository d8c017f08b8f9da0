/*******************************************************************************
*** 文 件 名 : ShouldPorRServiceProxy.cs
*** 功能描述 : 应收应付对选列表服务适配程序
            (服务路径：CarpaServer/CarpaServer.Account.ShouldPorRService.ajax)
*** 完成日期 : 2022-11-18 14:14:14
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// Proxy whose only member is the constructor, so every call it makes comes from what
    /// PageServiceProxy offers.
    /// </summary>
    public class ShouldPorRServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds the instance to the ShouldPorRService path given to the base constructor.
        /// </summary>
        public ShouldPorRServiceProxy()
            : base("CarpaServer/CarpaServer.Account.ShouldPorRService.ajax")
        {
        }
    }
}
