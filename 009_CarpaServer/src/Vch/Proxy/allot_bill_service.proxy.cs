/*
 * Proxy for CarpaServer.Vch.AllotBillService.ajax, built on GoodsBillServiceProxy, that adds cost
 * price, stock print info, loaded data and cargo space calls. GetCostPrice, GetStockPrintInfo and
 * GetRowInCargoSpace each come in a handler form and a returning form that send identical key
 * sets, so a change to one overload's keys needs the same change in its partner.
 * System.Collections is imported for the IList parameters and results.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.Vch.Proxy {
    public class AllotBillServiceProxy : GoodsBillServiceProxy {
        public AllotBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.AllotBillService.ajax") {
        }

        /// <summary>
        /// Sends ktypeid and then details under those keys, and onSuccess receives an IList back.
        /// </summary>
        public void GetCostPrice(string ktypeid, IList details, WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke("GetCostPrice", new HashObject(new string[]{"ktypeid", "details"}, new object[]{ktypeid, details}), onSuccess, null);
        }

        public IList GetCostPrice(string ktypeid, IList details) {
            return base.Invoke<IList>("GetCostPrice", new HashObject(new string[]{"ktypeid", "details"}, new object[]{ktypeid, details}));
        }

        public void GetStockPrintInfo(IHashObject stockInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke("GetStockPrintInfo", new HashObject(new string[]{"stockInfo"}, new object[]{stockInfo}), onSuccess, null);
        }

        public IHashObject GetStockPrintInfo(IHashObject stockInfo) {
            return base.Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new string[]{"stockInfo"}, new object[]{stockInfo}));
        }

        /// <summary>
        /// Sends an empty argument set; the non-generic handler declares no typed result.
        /// </summary>
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("getLoadedData", new HashObject(new string[]{}, new object[]{}), onSuccess, null);
        }

        /// <summary>
        /// Takes detail before ktypeid, the reverse of GetCostPrice, and its keys follow that same
        /// order; unlike its neighbours it has no returning overload.
        /// </summary>
        public void StockInChangeQueryCargoSpace(IList detail, string ktypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke("StockInChangeQueryCargoSpace", new HashObject(new string[]{"detail", "ktypeid"}, new object[]{detail, ktypeid}), onSuccess, null);
        }

        public void GetRowInCargoSpace(string ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke("GetRowInCargoSpace", new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}), onSuccess, null);
        }

        public IHashObject GetRowInCargoSpace(string ktypeid) {
            return base.Invoke<IHashObject>("GetRowInCargoSpace", new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}));
        }
    }
}
