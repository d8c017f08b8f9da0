/*******************************************************************************
*** 文 件 名 : AllPowerChangeStatListServiceProxy.cs
*** 功能描述 : 批量调价迭代功能统计列表服务代理程序
            (服务路径：CarpaServer/CarpaServer.Stock.AllPowerChangeStatListService.ajax)
*** 完成日期 : 2022-11-18 14:16:11
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// Proxy for the AllPowerChangeStatListService path with a single TruncateData call.
    /// </summary>
    public class AllPowerChangeStatListServiceProxy : PageServiceProxy
    {
        public AllPowerChangeStatListServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.AllPowerChangeStatListService.ajax")
        {
        }

        public void TruncateData(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Sends an empty HashObject, so the call carries no arguments and the caller cannot
            // narrow it; the bool reply is handed to onSuccess.
            this.Invoke<bool>("TruncateData", new HashObject()
                , onSuccess, null);
        }
    }
}
