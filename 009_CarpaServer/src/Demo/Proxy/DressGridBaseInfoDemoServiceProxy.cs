/*******************************************************************************
*** 文 件 名 : DressGridBaseInfoDemoServiceProxy.cs
*** 功能描述 : 定制表格视图demo服务适配程序
            (服务路径：CarpaServer/CarpaServer.Demo.DressGridBaseInfoDemoService.ajax)
*** 完成日期 : 2022-11-18 14:18:23
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Demo.Proxy
{
    /// <summary>
    /// Proxy with a constructor only; it adds no calls beyond those inherited from
    /// PageServiceProxy.
    /// </summary>
    public class DressGridBaseInfoDemoServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds the instance to the DressGridBaseInfoDemoService path.
        /// </summary>
        public DressGridBaseInfoDemoServiceProxy()
            : base("CarpaServer/CarpaServer.Demo.DressGridBaseInfoDemoService.ajax")
        {
        }
    }
}
