/*******************************************************************************
*** 文 件 名 : VirDraftSetServiceProxy.cs
*** 功能描述 : 虚拟草稿设置模块控制层服务适配程序
            (服务路径：CarpaServer/CarpaServer.Service.VirDraftSetService.ajax)
*** 完成日期 : 2022-11-18 14:16:59
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// Proxy for the VirDraftSetService path with a single Save call.
    /// </summary>
    public class VirDraftSetServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Fixes the path that Save is sent to.
        /// </summary>
        public VirDraftSetServiceProxy()
            : base("CarpaServer/CarpaServer.Service.VirDraftSetService.ajax")
        {
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="addStr"></param>
        /// <param name="delStr"></param>
        /// <param name="onSuccess"></param>
        public void Save(string addStr, string delStr, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // addStr and delStr are sent as two separate strings in the same request, and the bool
            // reply goes to onSuccess, with null as the last Invoke argument.
            this.Invoke<bool>("Save", new HashObject("addStr"
                , addStr, "delStr"
                    , delStr)
                , onSuccess, null);
        }
    }
}
