/*
 * Proxy for the DeliveryBillService endpoint. It derives from GoodsBillServiceProxy, which
 * receives the service path through its constructor. It exposes the same cost-price, cargo-space,
 * print-info and detail-loading calls as the delivery-back proxy, plus IsCombined, which sends a
 * ptypeid and gets a hash back. Paired overloads make the same remote call with the same keys: one
 * passes the result to onSuccess, the other returns it. Keys and values are paired by position in
 * each HashObject, and calls without arguments send an empty HashObject.
 */
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;
using System.Collections;//引用Proxy 服务代理名 

namespace CarpaServer.Stock.Proxy {
    /// <summary>配货出库</summary>
    public class DeliveryBillServiceProxy : GoodsBillServiceProxy {

        public DeliveryBillServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.DeliveryBillService.ajax") {
        }

        /// <summary>
        /// Takes no arguments, but an empty HashObject is still passed, so Invoke always receives a
        /// parameter object.
        /// </summary>
        public void GetStypeMoveBillDefaultCostPriceStatus(WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("GetStypeMoveBillDefaultCostPriceStatus", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// ptypeid is sent under the key "ptypeid". The answer is an IHashObject rather than a
        /// bool, so the server decides its shape.
        /// </summary>
        public void IsCombined(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("IsCombined", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, null);
        }
        public IHashObject IsCombined(string ptypeid) {
            return Invoke<IHashObject>("IsCombined", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }
        public void GetStockPrintInfo(IHashObject stockInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new string[] { "stockInfo" }, new object[] { stockInfo }), onSuccess, null);
        }
        public IHashObject GetStockPrintInfo(IHashObject stockInfo) {
            return Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new string[] { "stockInfo" }, new object[] { stockInfo }));
        }
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
            Invoke("getLoadedData", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// The key here is "detail", but GetCostPrice and GetCost use "details". Each key must
        /// match what the service expects, so they cannot be aligned on the client alone.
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
        /// Handler-only call: the grid rows come back as a list through onSuccess, and there is no
        /// overload that returns them.
        /// </summary>
        public void GetGridDetails(string billnumberid, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetGridDetails", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess, null);
        }
        /// <summary>
        /// Per-row call: one itemsData hash and the ktypeid go out and one hash returns, whereas
        /// GetCostPrice sends and receives lists.
        /// </summary>
        public void GetRowCostPrice(string ktypeid, IHashObject itemsData, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetRowCostPrice", new HashObject(new string[] { "ktypeid", "itemsData" }, new object[] { ktypeid, itemsData }), onSuccess, null);
        }
        public IHashObject GetRowCostPrice(string ktypeid, IHashObject itemsData) {
            return Invoke<IHashObject>("GetRowCostPrice", new HashObject(new string[] { "ktypeid", "itemsData" }, new object[] { ktypeid, itemsData }));
        }
    }
}
