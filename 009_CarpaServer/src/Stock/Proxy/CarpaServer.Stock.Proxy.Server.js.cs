/*
 * Declares proxies for stock services. Four of them add no methods and only give their addresses
 * to PageServiceProxy. InnerStockTranServiceProxy builds instead on GoodsBillServiceProxy from the
 * Vch proxies and passes its own address through that class's constructor. It adds ten calls, each
 * packing its arguments into a HashObject under literal keys and handing them, with the method
 * name, to Invoke. Half of those calls also have a form that returns the result instead of passing
 * it to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy {
    public class StockStatusDetailConditionServiceProxy : PageServiceProxy
    {
        public StockStatusDetailConditionServiceProxy () : base ("CarpaServer/CarpaServer.Stock.StockStatusDetailConditionService.ajax") {}
    }
    public class StockDistributingQueryServiceProxy : PageServiceProxy
    {
        public StockDistributingQueryServiceProxy () : base ("CarpaServer/CarpaServer.Stock.StockDistributingQueryService.ajax") {}
    }
    public class StockAgeSerialNumQueryServiceProxy : PageServiceProxy
    {
        public StockAgeSerialNumQueryServiceProxy () : base ("CarpaServer/CarpaServer.Stock.StockAgeSerialNumQueryService.ajax") {}
    }
    public class MultStockLineServiceProxy : PageServiceProxy
    {
        public MultStockLineServiceProxy () : base ("CarpaServer/CarpaServer.Stock.MultStockLineService.ajax") {}
    }
    public class InnerStockTranServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
        /// Hands this service's address to the GoodsBillServiceProxy constructor that takes a
        /// string.
        /// </summary>
        public InnerStockTranServiceProxy () : base ("CarpaServer/CarpaServer.Stock.InnerStockTranService.ajax") {}
        /// <summary>
        /// The bill's grid rows by billnumberid (the server's InnerStockTranService.GetGridDetails).
        /// </summary>
        public void GetGridDetails (string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // The key is billnumberid, and the rows arrive at onSuccess as an IList.
            this.Invoke<System.Collections.IList>("GetGridDetails", new Carpa.Collections.HashObject(new string[] {"billnumberid"}, new object[] {billnumberid}), onSuccess, null);
        }
        public void SaveStypeMoveBillDefaultCostPriceStatus (int flag, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // flag is an int boxed into the value array, and the server's answer comes back as an
            // int.
            this.Invoke<int>("SaveStypeMoveBillDefaultCostPriceStatus", new Carpa.Collections.HashObject(new string[] {"flag"}, new object[] {flag}), onSuccess, null);
        }
        public void GetStypeMoveBillDefaultCostPriceStatus (Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // Takes no arguments, so it sends an empty HashObject rather than null.
            this.Invoke<int>("GetStypeMoveBillDefaultCostPriceStatus", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public void GetStockPrintInfo (Carpa.Collections.IHashObject stockInfo, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The stockInfo object is sent whole as one entry; its inner keys are whatever the
            // caller put in it.
            this.Invoke<Carpa.Collections.IHashObject>("GetStockPrintInfo", new Carpa.Collections.HashObject(new string[] {"stockInfo"}, new object[] {stockInfo}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject GetStockPrintInfo (Carpa.Collections.IHashObject stockInfo) {
            return this.Invoke<Carpa.Collections.IHashObject>("GetStockPrintInfo", new Carpa.Collections.HashObject(new string[] {"stockInfo"}, new object[] {stockInfo}));
        }
        public void getLoadedData (Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // Sends an empty HashObject and uses the non-generic Invoke, so onSuccess gets no
            // typed result.
            this.Invoke("getLoadedData", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public void StockInChangeQueryCargoSpace (System.Collections.IList detail, string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // Sends the detail rows and one ktypeid together, and the rows come back as an IList.
            this.Invoke<System.Collections.IList>("StockInChangeQueryCargoSpace", new Carpa.Collections.HashObject(new string[] {"detail","ktypeid"}, new object[] {detail,ktypeid}), onSuccess, null);
        }
        public void GetRowInCargoSpace (string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // Only ktypeid is sent, and the result is a single IHashObject.
            this.Invoke<Carpa.Collections.IHashObject>("GetRowInCargoSpace", new Carpa.Collections.HashObject(new string[] {"ktypeid"}, new object[] {ktypeid}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject GetRowInCargoSpace (string ktypeid) {
            return this.Invoke<Carpa.Collections.IHashObject>("GetRowInCargoSpace", new Carpa.Collections.HashObject(new string[] {"ktypeid"}, new object[] {ktypeid}));
        }
        public void GetCostPrice (string ktypeid, System.Collections.IList details, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // The key order ktypeid, details is the reverse of StockInChangeQueryCargoSpace's
            // detail, ktypeid, so the value array must follow this method's own key array.
            this.Invoke<System.Collections.IList>("GetCostPrice", new Carpa.Collections.HashObject(new string[] {"ktypeid","details"}, new object[] {ktypeid,details}), onSuccess, null);
        }
        public System.Collections.IList GetCostPrice (string ktypeid, System.Collections.IList details) {
            // This is the same request as the callback form, but the list is returned to the
            // caller.
            return this.Invoke<System.Collections.IList>("GetCostPrice", new Carpa.Collections.HashObject(new string[] {"ktypeid","details"}, new object[] {ktypeid,details}));
        }
        public void GetCost (System.Collections.IList details, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // Unlike GetCostPrice, it sends no ktypeid, only the detail rows.
            this.Invoke<System.Collections.IList>("GetCost", new Carpa.Collections.HashObject(new string[] {"details"}, new object[] {details}), onSuccess, null);
        }
        public System.Collections.IList GetCost (System.Collections.IList details) {
            return this.Invoke<System.Collections.IList>("GetCost", new Carpa.Collections.HashObject(new string[] {"details"}, new object[] {details}));
        }
        public void GetRowCostPrice (string ktypeid, Carpa.Collections.IHashObject itemsData, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // Works on one row: itemsData is a single IHashObject and the answer is one
            // IHashObject, whereas GetCostPrice takes and returns lists.
            this.Invoke<Carpa.Collections.IHashObject>("GetRowCostPrice", new Carpa.Collections.HashObject(new string[] {"ktypeid","itemsData"}, new object[] {ktypeid,itemsData}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject GetRowCostPrice (string ktypeid, Carpa.Collections.IHashObject itemsData) {
            return this.Invoke<Carpa.Collections.IHashObject>("GetRowCostPrice", new Carpa.Collections.HashObject(new string[] {"ktypeid","itemsData"}, new object[] {ktypeid,itemsData}));
        }
    }
}
