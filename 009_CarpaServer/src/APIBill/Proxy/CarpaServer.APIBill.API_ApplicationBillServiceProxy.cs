/*
 * A proxy for one ajax service that exposes only a callback-based Save, which sends the given
 * IHashObject under the key "data" and hands a string result to onSuccess.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.APIBill.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.APIBill.API_ApplicationBillServicePage
    /// </summary>
    public class API_ApplicationBillServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The service path is supplied once, to the base constructor.
        /// </summary>
        public API_ApplicationBillServiceProxy()
            : base("CarpaServer/CarpaServer.APIBill.API_ApplicationBillService.ajax")
        {
        }

        /// <summary>
        /// 以异步方式调用CarpaServer.APIBill.API_ApplicationBillService.ajax／Save，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void Save(IHashObject data, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // No synchronous overload exists, so callers must handle the string inside onSuccess.
            Invoke<string>("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
