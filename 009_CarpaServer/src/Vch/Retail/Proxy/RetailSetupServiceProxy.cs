/*******************************************************************************
*** 文 件 名 : RetailSetupServiceProxy.cs
*** 功能描述 : 录入参数服务适配程序
            (服务路径：CarpaServer/CarpaServer.vch.Retail.RetailSetupService.ajax)
*** 完成日期 : 2022-11-18 14:15:43
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.vch.Retail.Proxy
{
    /// <summary>
    /// Proxy for the vch.Retail.RetailSetupService path that reads and saves operator setup, each
    /// in a callback form and a blocking form.
    /// </summary>
    public class RetailSetupServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The path keeps the lowercase "vch" exactly as written, and every call on this instance
        /// is sent to it.
        /// </summary>
        public RetailSetupServiceProxy()
            : base("CarpaServer/CarpaServer.vch.Retail.RetailSetupService.ajax")
        {
        }
        /// <summary>
        /// 获取操作员默认参数后台方法
        /// </summary>
        /// <param name="Params">参数</param>
        /// <param name="onSuccess"></param>
        public void GetOperatorSetup(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Params is nested under the key "Params", and the IHashObject reply goes to
            // onSuccess.
            this.Invoke<IHashObject>("GetOperatorSetup", new HashObject("Params"
                    , Params)
                , onSuccess, null);
        }
        public IHashObject GetOperatorSetup(IHashObject Params)
        {
            // Blocking form of the same request, returning the IHashObject from Invoke.
            return this.Invoke<IHashObject>("GetOperatorSetup", new HashObject("Params"
                    , Params));
        }
        /// <summary>
        /// 保存操作员默认参数后台方法
        /// </summary>
        /// <param name="Params">参数</param>
        /// <param name="onSuccess"></param>
        public void SaveOperatorSetup(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Saving also replies with an IHashObject rather than a bool or int, and the reply is
            // delivered to onSuccess.
            this.Invoke<IHashObject>("SaveOperatorSetup", new HashObject("Params"
                    , Params)
                , onSuccess, null);
        }
        public IHashObject SaveOperatorSetup(IHashObject Params)
        {
            // Blocking form of the save request, returning that IHashObject to the caller.
            return this.Invoke<IHashObject>("SaveOperatorSetup", new HashObject("Params"
                    , Params));
        }
    }
}
