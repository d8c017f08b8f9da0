/*
 * Declares two goods-bill proxies. One sends a single delete call, and the other extends
 * GoodsBillServiceProxy with cost-price, print-info and cargo-space lookups. Each method names the
 * remote call and packs its arguments into a HashObject whose keys pair with values by position.
 * Calls taking onSuccess report through that handler, and the overloads without one return
 * Invoke's result directly.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    public class BalanceGoodsBillServiceProxy : PageServiceProxy {

        public BalanceGoodsBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BalanceGoodsBillService.ajax") {
        }
        
        public void DeleteCompleteGoodTotal(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            // Uses the untyped handler, so the caller gets no result value, only the success
            // callback.
            Invoke("DeleteCompleteGoodTotal", new HashObject(new string[]{"data"},new object[]{data}), onSuccess, null);
        }
    }

    public class AllotBillServiceProxy : GoodsBillServiceProxy {

        public AllotBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.AllotBillService.ajax") {
        }
        
        public void GetCostPrice(string ktypeid, IList details, WebServiceSucceedEventHandler<IList> onSuccess) {
            // Two values go out in key order, ktypeid then details. The direct overload below
            // builds the same object, so both must change together.
            Invoke<IList>("GetCostPrice", new HashObject(new string[]{"ktypeid","details"},new object[]{ktypeid,details}), onSuccess, null);
        }
        public IList GetCostPrice(string ktypeid, IList details) {
            return Invoke<IList>("GetCostPrice", new HashObject(new string[]{"ktypeid","details"},new object[]{ktypeid,details}));
        }
        
        public void GetStockPrintInfo(IHashObject stockInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new string[]{"stockInfo"},new object[]{stockInfo}), onSuccess, null);
        }
        public IHashObject GetStockPrintInfo(IHashObject stockInfo) {
            return Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new string[]{"stockInfo"},new object[]{stockInfo}));
        }
        
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
            Invoke("getLoadedData", new HashObject(), onSuccess, null);
        }
        
        public void StockInChangeQueryCargoSpace(IList detail, string ktypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
            // The C# parameter order here is detail then ktypeid, the reverse of GetCostPrice. The
            // keys, not the positions, name each value on the wire, but callers must still follow
            // this method's own parameter order.
            Invoke<IList>("StockInChangeQueryCargoSpace", new HashObject(new string[]{"detail","ktypeid"},new object[]{detail,ktypeid}), onSuccess, null);
        }
        
        public void GetRowInCargoSpace(string ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetRowInCargoSpace", new HashObject(new string[]{"ktypeid"},new object[]{ktypeid}), onSuccess, null);
        }
        public IHashObject GetRowInCargoSpace(string ktypeid) {
            return Invoke<IHashObject>("GetRowInCargoSpace", new HashObject(new string[]{"ktypeid"},new object[]{ktypeid}));
        }
    }
}
