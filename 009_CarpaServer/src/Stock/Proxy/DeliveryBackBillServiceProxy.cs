/*
 * Proxy for the DeliveryBackBillService endpoint. It derives from GoodsBillServiceProxy, which
 * receives the service path through its constructor. Its calls cover cost-price lookups,
 * cargo-space queries, print info and detail loading for the bill, and several come as paired
 * overloads: one passes the result to onSuccess, the other returns it. Each method names its
 * remote call by string and packs its arguments into a HashObject whose key and value arrays line
 * up by position. Calls without arguments still send an empty HashObject rather than null.
 */
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;
using System.Collections;//引用Proxy 服务代理名 

namespace CarpaServer.Stock.Proxy {
    /// <summary>配货退库</summary>
    public class DeliveryBackBillServiceProxy : GoodsBillServiceProxy {

        public DeliveryBackBillServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.DeliveryBackBillService.ajax") {
        }

        /// <summary>
        /// Sends an empty HashObject, and the status comes back as an int through onSuccess.
        /// </summary>
        public void GetStypeMoveBillDefaultCostPriceStatus(WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("GetStypeMoveBillDefaultCostPriceStatus", new HashObject(), onSuccess, null);
        }
        public void GetStockPrintInfo(IHashObject stockInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new string[] { "stockInfo" }, new object[] { stockInfo }), onSuccess, null);
        }
        public IHashObject GetStockPrintInfo(IHashObject stockInfo) {
            return Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new string[] { "stockInfo" }, new object[] { stockInfo }));
        }
        /// <summary>
        /// Only the untyped handler form exists, so this proxy offers no typed result for this
        /// call.
        /// </summary>
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
            Invoke("getLoadedData", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// The list goes out under the singular key "detail", while GetCostPrice and GetCost use
        /// "details". Each key must match the service's parameter name, so they cannot be aligned
        /// from this side alone.
        /// </summary>
        public void StockInChangeQueryCargoSpace(IList detail, string ktypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("StockInChangeQueryCargoSpace", new HashObject(new string[] { "detail", "ktypeid" }, new object[] { detail, ktypeid }), onSuccess, null);
        }
        public void GetRowInCargoSpace(string ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetRowInCargoSpace", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
        }
        public IHashObject GetRowInCargoSpace(string ktypeid) {
            return Invoke<IHashObject>("GetRowInCargoSpace", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
        }
        public void GetCostPrice(string ktypeid, IList details, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetCostPrice", new HashObject(new string[] { "ktypeid", "details" }, new object[] { ktypeid, details }), onSuccess, null);
        }
        public IList GetCostPrice(string ktypeid, IList details) {
            return Invoke<IList>("GetCostPrice", new HashObject(new string[] { "ktypeid", "details" }, new object[] { ktypeid, details }));
        }
        public void GetCost(IList details, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetCost", new HashObject(new string[] { "details" }, new object[] { details }), onSuccess, null);
        }
        public IList GetCost(IList details) {
            return Invoke<IList>("GetCost", new HashObject(new string[] { "details" }, new object[] { details }));
        }
        /// <summary>
        /// Only the handler form exists; the grid rows arrive as a list through onSuccess.
        /// </summary>
        public void GetGridDetails(string billnumberid, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetGridDetails", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess, null);
        }
        /// <summary>
        /// Sends a single itemsData hash with ktypeid and gets one hash back, whereas GetCostPrice
        /// sends and receives whole lists.
        /// </summary>
        public void GetRowCostPrice(string ktypeid, IHashObject itemsData, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetRowCostPrice", new HashObject(new string[] { "ktypeid", "itemsData" }, new object[] { ktypeid, itemsData }), onSuccess, null);
        }
        public IHashObject GetRowCostPrice(string ktypeid, IHashObject itemsData) {
            return Invoke<IHashObject>("GetRowCostPrice", new HashObject(new string[] { "ktypeid", "itemsData" }, new object[] { ktypeid, itemsData }));
        }
    }
}
