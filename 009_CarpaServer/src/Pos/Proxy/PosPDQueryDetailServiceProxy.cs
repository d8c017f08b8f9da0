/*******************************************************************************
*** 文 件 名 : PosPDQueryDetailServiceProxy.cs
*** 功能描述 : 盘点明细查询业务接口服务适配程序
            (服务路径：CarpaServer/CarpaServer.Pos.PosPDQueryDetailService.ajax)
*** 完成日期 : 2022-11-18 14:18:31
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Pos.Proxy
{
    /// <summary>
    /// Proxy made up of just a constructor; every request it sends uses PageServiceProxy members
    /// only.
    /// </summary>
    public class PosPDQueryDetailServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Ties this instance to the PosPDQueryDetailService path.
        /// </summary>
        public PosPDQueryDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Pos.PosPDQueryDetailService.ajax")
        {
        }
    }
}
