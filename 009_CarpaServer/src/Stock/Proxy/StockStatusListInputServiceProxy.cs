/*
 * Proxy for StockStatusListInputService. CheckStockCount sends the stock list as a single string
 * together with etypeid and stypeid. It yields an int, either through onSuccess or as the return
 * value of the second overload.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy {
    /// <summary>库存状态查询</summary>
    public class StockStatusListInputServiceProxy : PageServiceProxy {

        public StockStatusListInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockStatusListInputService.ajax") {
        }
        
        public void CheckStockCount(string strStockList, string etypeid, string stypeid, WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("CheckStockCount", new HashObject(new string[] { "strStockList", "etypeid", "stypeid" }, new object[] { strStockList, etypeid, stypeid }), onSuccess, null);
        }
        /// <summary>
        /// Returns the same int the handler overload would deliver, from an identically keyed
        /// request.
        /// </summary>
        public int CheckStockCount(string strStockList, string etypeid, string stypeid) {
            return Invoke<int>("CheckStockCount", new HashObject(new string[] { "strStockList", "etypeid", "stypeid" }, new object[] { strStockList, etypeid, stypeid }));
        }
    }
}
