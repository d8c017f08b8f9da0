using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Buy.Proxy {
    /// <summary>
    /// 采购未完成订单查询
    /// </summary>
    public class BuyOrderNotCompleteQueryServiceProxy : PageServiceProxy {

        /// <summary>
        /// 采购未完成订单查询
        /// </summary>
        public BuyOrderNotCompleteQueryServiceProxy(): base("CarpaServer/CarpaServer.Buy.BuyOrderNotCompleteQueryService.ajax") {
        }
        /// <summary>
        /// [判断订单是否可以修改/删除(订单数量被已经开的单据减少就执行完毕后不能修改/删除)]
        /// </summary>
        /// <param name="billnumberid">价格政策判断订单可不可以修改isPriceStrategy用：订单Id	可不可以修改/删除用：订单Id </param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void IsOrderCanEdit(string billnumberid, WebServiceSucceedEventHandler<int> onSuccess){
            // Sends the order id under the key "billnumberid"; the server reads it by that exact
            // name. The integer result comes back through onSuccess once the request completes.
            Invoke("IsOrderCanEdit", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess);
        }

        /// <summary>
        /// [判断订单是否可以修改/删除(订单数量被已经开的单据减少就执行完毕后不能修改/删除)]
        /// </summary>
        /// <param name="billnumberid">价格政策判断订单可不可以修改isPriceStrategy用：订单Id	可不可以修改/删除用：订单Id </param>
        public int IsOrderCanEdit(string billnumberid){
            // Blocking variant; returns the server's integer answer directly and waits until it
            // arrives, so it holds the calling thread for the whole round trip.
            return Invoke<int>("IsOrderCanEdit", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }));
        }
        /// <summary>
        /// [订单转单(预计天数和采购天数相差的天数)]
        /// </summary>
        /// <param name="data">具体数据参数</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void OrderToBill(IHashObject data, WebServiceSucceedEventHandler<string> onSuccess){
            // Only a callback form exists for this operation; the string result is delivered to
            // onSuccess, so callers cannot read it on return.
            Invoke("OrderToBill", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
//END OF FILE
