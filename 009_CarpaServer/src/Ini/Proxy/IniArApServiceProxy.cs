/*******************************************************************************
*** 文 件 名 : IniArApServiceProxy.cs
*** 功能描述 : 往来单位期初功能控制层服务适配程序
            (服务路径：CarpaServer/CarpaServer.Ini.IniArApService.ajax)
*** 完成日期 : 2022-11-18 14:15:16
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Ini.Proxy
{
    /// <summary>
    /// Proxy for the IniArApService path with a single call, IniOver.
    /// </summary>
    public class IniArApServiceProxy : PageServiceProxy
    {
        public IniArApServiceProxy()
            : base("CarpaServer/CarpaServer.Ini.IniArApService.ajax")
        {
        }

        public void IniOver(string branchid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Only branchid is sent, as a string under the key "branchid". The int reply is handed
            // to onSuccess, with null as the final Invoke argument.
            this.Invoke<int>("IniOver", new HashObject("branchid"
                    , branchid)
                , onSuccess, null);
        }
    }
}
