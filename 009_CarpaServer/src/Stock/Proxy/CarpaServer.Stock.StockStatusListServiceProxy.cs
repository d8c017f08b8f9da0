/*
 * A proxy with three calls. judgePtypeIsUseCusItem sends a ptypeid string and yields a bool, in
 * both callback and synchronous forms. GetFullName sends an IHashObject and yields a string by
 * callback. getLoadedData sends nothing, through the non-generic Invoke.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Stock.StockStatusListServicePage
    /// </summary>
    public class StockStatusListServiceProxy : PageServiceProxy
    {
        public StockStatusListServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockStatusListService.ajax")
        {
        }
        /// <summary>
        /// 以异步方式调用CarpaServer.Stock.StockStatusListService.ajax／judgePtypeIsUseCusItem，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="ptypeid">商品内码</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void judgePtypeIsUseCusItem(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The method name string starts in lower case and is sent exactly as written; the key
            // is "ptypeid".
            Invoke<bool>("judgePtypeIsUseCusItem", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, null);
        }

        /// <summary>
        /// 以同步方式调用CarpaServer.Stock.StockStatusListService.ajax／judgePtypeIsUseCusItem，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="ptypeid">商品内码(注：此属性为必填属性)</param>
        public bool judgePtypeIsUseCusItem(string ptypeid)
        {
            // The synchronous form returns the bool directly.
            return Invoke<bool>("judgePtypeIsUseCusItem", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }
       
        /// <summary>
        /// Callback-only: forwards data under the key "data" and hands the string result to
        /// onSuccess.
        /// </summary>
        public void GetFullName(IHashObject data, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetFullName", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }




        /// <summary>
        /// 以异步方式调用CarpaServer.Stock.StockStatusListService.ajax／getLoadedData，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="onSuccess">成功回调函数</param>
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess)
        {
            // Empty HashObject and non-generic handler: the call takes no parameters and declares
            // no result type.
            Invoke("getLoadedData", new HashObject(new string[] { }, new object[] { }), onSuccess, null);
        }
    }
}
