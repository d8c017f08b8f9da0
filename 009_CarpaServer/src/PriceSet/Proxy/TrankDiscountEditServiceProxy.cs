/*******************************************************************************
*** 文 件 名 : TrankDiscountEditServiceProxy.cs
*** 功能描述 : 会员折率表编辑服务适配程序
            (服务路径：CarpaServer/CarpaServer.PriceSet.TrankDiscountEditService.ajax)
*** 完成日期 : 2022-11-18 14:16:20
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PriceSet.Proxy
{
    /// <summary>
    /// Proxy for the TrankDiscountEditService path, exposing a single Save call.
    /// </summary>
    public class TrankDiscountEditServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The base constructor records the path that Save is sent to.
        /// </summary>
        public TrankDiscountEditServiceProxy()
            : base("CarpaServer/CarpaServer.PriceSet.TrankDiscountEditService.ajax")
        {
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="onSuccess"></param>
        public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The data object is nested under the key "data". The bool reply goes to onSuccess,
            // and null fills the last Invoke argument.
            this.Invoke<bool>("Save", new HashObject("data"
                    , data)
                , onSuccess, null);
        }
    }
}
