/*
 * Proxy for the ExpressInfoPrintService path, offering ConnectKDApi and ClearPrintCache, each with
 * and without a callback. ConnectKDApi yields an IHashObject. ClearPrintCache goes through the
 * non-generic Invoke, so neither of its forms produces a typed result.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Expressage.Proxy
{

    public class ExpressInfoPrintServiceProxy : PageServiceProxy
    {
        public ExpressInfoPrintServiceProxy()
            :
            base("CarpaServer/CarpaServer.Expressage.ExpressInfoPrintService.ajax")
        {
        }


        /// <summary>
        /// 连接快递API引擎
        /// </summary>
        /// <param name="onSuccess"></param>
        /// <returns>快递API非空，则为返回快递订单号</returns>
        public void ConnectKDApi(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The caller's IHashObject is nested under the single key "data".
            base.Invoke<IHashObject>("ConnectKDApi", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public IHashObject ConnectKDApi(IHashObject data)
        {
            // Returns the IHashObject directly instead of passing it to a callback, using the same
            // name and key as the overload above.
            return base.Invoke<IHashObject>("ConnectKDApi", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>
        /// 清除打印缓存
        /// </summary>
        /// <param name="onSuccess"></param>
        public void ClearPrintCache(WebServiceSucceedEventHandler onSuccess)
        {
            // An empty HashObject is sent because this operation takes no arguments. The plain
            // WebServiceSucceedEventHandler receives no typed value.
            base.Invoke("ClearPrintCache", new HashObject(), onSuccess);
        }

        public void ClearPrintCache()
        {
            // Form without a callback; it sends the same empty argument set and returns nothing.
            base.Invoke("ClearPrintCache", new HashObject());
        }
    }
}
