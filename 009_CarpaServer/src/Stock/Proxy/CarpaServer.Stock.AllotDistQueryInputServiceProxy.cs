/*
 * A proxy whose one call, CheckStockCount, sends three strings and receives a non-generic
 * System.Collections.IList in a callback.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Stock.AllotDistQueryInputServicePage
    /// </summary>
    public class AllotDistQueryInputServiceProxy : PageServiceProxy
    {
        public AllotDistQueryInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.AllotDistQueryInputService.ajax")
        {
        }
        /// <summary>
        /// 以异步方式调用CarpaServer.Stock.AllotDistQueryInputService.ajax／CheckStockCount，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="ktypeid">ktypeid</param>
        /// <param name="strStockList">strStockList</param>
        /// <param name="stypeid">stypeid</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void CheckStockCount(string ktypeid, string strStockList, string stypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // The three keys are listed in the same order as their values (ktypeid, strStockList,
            // stypeid); keep both arrays aligned when adding a key. The result is an untyped
            // IList, so its items need casting by the caller.
            Invoke<System.Collections.IList>("CheckStockCount", new HashObject(new string[] { "ktypeid", "strStockList", "stypeid" }, new object[] { ktypeid, strStockList, stypeid }), onSuccess, null);
        }
    }
}
