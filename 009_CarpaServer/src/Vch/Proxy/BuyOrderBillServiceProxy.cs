/*
 * Client proxy for the BuyOrderBillService .ajax path. It derives from GoodsBillServiceProxy
 * rather than PageServiceProxy, so it also carries whatever goods-bill calls that base defines.
 * Each method here wraps its arguments in a HashObject keyed by name and calls the inherited
 * Invoke. Most operations come in pairs: a callback overload that returns nothing, and an overload
 * that returns the result. getLoadedData, LoadOrderBill, LoadSaleOrderBill and StopOrFreeDetails
 * exist only in callback form. Key strings such as billnumerid are sent exactly as spelled, so
 * renaming a parameter does not change what the server receives.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class BuyOrderBillServiceProxy : GoodsBillServiceProxy
    {
        public BuyOrderBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BuyOrderBillService.ajax")
        {
        }

        /// <summary>
        /// dbName and etypeid travel together in one HashObject, and the string result goes to
        /// onSuccess.
        /// </summary>
        public void GetBaseFullName(string dbName, string etypeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetBaseFullName", new HashObject("dbName", dbName, "etypeid", etypeid), onSuccess, null);
        }

        public string GetBaseFullName(string dbName, string etypeid)
        {
            return Invoke<string>("GetBaseFullName", new HashObject("dbName", dbName, "etypeid", etypeid));
        }

        /// <summary>
        /// An empty HashObject is sent, so the call carries no arguments. The untyped handler gives
        /// the caller no result value.
        /// </summary>
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("getLoadedData", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// The caller's data object is nested under the single key data, and an IHashObject comes
        /// back through onSuccess.
        /// </summary>
        public void LoadOrderBill(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("LoadOrderBill", new HashObject("data", data), onSuccess, null);
        }

        /// <summary>
        /// Unlike LoadOrderBill, this sends a list under the same data key and receives a list
        /// back.
        /// </summary>
        public void LoadSaleOrderBill(System.Collections.IList data, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("LoadSaleOrderBill", new HashObject("data", data), onSuccess, null);
        }

        public void ValidEtypeIsDelete(string etypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("ValidEtypeIsDelete", new HashObject("etypeid", etypeid), onSuccess, null);
        }

        public bool ValidEtypeIsDelete(string etypeid)
        {
            return Invoke<bool>("ValidEtypeIsDelete", new HashObject("etypeid", etypeid));
        }

        /// <summary>
        /// The whole bill object travels under the key bill, and the returned IHashObject arrives
        /// through onSuccess.
        /// </summary>
        public void SaleLoadOrderReGetBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaleLoadOrderReGetBillCode", new HashObject("bill", bill), onSuccess, null);
        }

        public IHashObject SaleLoadOrderReGetBillCode(IHashObject bill)
        {
            return Invoke<IHashObject>("SaleLoadOrderReGetBillCode", new HashObject("bill", bill));
        }

        /// <summary>
        /// The caller's object goes under obj with stopreason as a separate string key; the string
        /// result reaches onSuccess.
        /// </summary>
        public void StopOrFreeDetails(IHashObject obj, string stopreason, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("StopOrFreeDetails", new HashObject("obj", obj, "stopreason", stopreason), onSuccess, null);
        }

        public void GetPtypePrice(string stypeid, string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetPtypePrice", new HashObject("stypeid", stypeid, "ptypeid", ptypeid), onSuccess, null);
        }

        public IHashObject GetPtypePrice(string stypeid, string ptypeid)
        {
            return Invoke<IHashObject>("GetPtypePrice", new HashObject("stypeid", stypeid, "ptypeid", ptypeid));
        }

        /// <summary>
        /// The key is spelled billnumerid, without the second b of billnumberid used elsewhere, and
        /// is sent that way.
        /// </summary>
        public void GetOrderBillState(string billnumerid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("GetOrderBillState", new HashObject("billnumerid", billnumerid), onSuccess, null);
        }

        public int GetOrderBillState(string billnumerid)
        {
            return Invoke<int>("GetOrderBillState", new HashObject("billnumerid", billnumerid));
        }

        /// <summary>
        /// The list is nested under the key list. Only completion is reported, with no result
        /// value.
        /// </summary>
        public void SetOrderQty(System.Collections.IList list, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SetOrderQty", new HashObject("list", list), onSuccess, null);
        }

        /// <summary>
        /// This overload has neither callback nor return value, so nothing comes back to the
        /// caller.
        /// </summary>
        public void SetOrderQty(System.Collections.IList list)
        {
            Invoke("SetOrderQty", new HashObject("list", list));
        }

        /// <summary>
        /// orderids is a single string, so the caller packs all the ids into it before calling.
        /// Matching ids come back as an untyped IList.
        /// </summary>
        public void GetOrderBillExistsId(string orderids, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetOrderBillExistsId", new HashObject("orderids", orderids), onSuccess, null);
        }

        public System.Collections.IList GetOrderBillExistsId(string orderids)
        {
            return Invoke<System.Collections.IList>("GetOrderBillExistsId", new HashObject("orderids", orderids));
        }
    }
}
