/*
 * Client proxy for the DoProduceModelBillService .ajax path, derived from GoodsBillServiceProxy.
 * Each method nests its arguments in a HashObject keyed by parameter name and calls the inherited
 * Invoke. Search, GetGoodsStocksQty and GetStockData each have a callback overload and an overload
 * that returns the result. AutoCaoGao exists only in callback form.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class DoProduceModelBillServiceProxy : GoodsBillServiceProxy
    {
        public DoProduceModelBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.DoProduceModelBillService.ajax")
        {
        }

        /// <summary>
        /// usercodeOrfullname is a single string key, and the IHashObject result is passed to
        /// onSuccess.
        /// </summary>
        public void Search(string usercodeOrfullname, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("Search", new HashObject("usercodeOrfullname", usercodeOrfullname), onSuccess, null);
        }

        public IHashObject Search(string usercodeOrfullname)
        {
            return Invoke<IHashObject>("Search", new HashObject("usercodeOrfullname", usercodeOrfullname));
        }

        /// <summary>
        /// The stock quantity result comes back as a string, not a number, so callers must parse it
        /// themselves.
        /// </summary>
        public void GetGoodsStocksQty(string ktypeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetGoodsStocksQty", new HashObject("ktypeid", ktypeid), onSuccess, null);
        }

        public string GetGoodsStocksQty(string ktypeid)
        {
            return Invoke<string>("GetGoodsStocksQty", new HashObject("ktypeid", ktypeid));
        }

        /// <summary>
        /// The caller's details list is sent whole under the key details, next to ktypeid, and a
        /// list comes back.
        /// </summary>
        public void GetStockData(string ktypeid, System.Collections.IList details, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetStockData", new HashObject("ktypeid", ktypeid, "details", details), onSuccess, null);
        }

        public System.Collections.IList GetStockData(string ktypeid, System.Collections.IList details)
        {
            return Invoke<System.Collections.IList>("GetStockData", new HashObject("ktypeid", ktypeid, "details", details));
        }

        /// <summary>
        /// All seven scalar values, including qty, are sent as strings, so any numeric formatting
        /// happens in the caller. The details list is sent as one value, and the resulting list
        /// reaches the caller only through onSuccess, since there is no returning overload.
        /// </summary>
        public void AutoCaoGao(string ProduceModelName, string proPtype, string ktypeidOut, string ktypeidIn, string qty, string ntype, System.Collections.IList details, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("AutoCaoGao", new HashObject("ProduceModelName", ProduceModelName, "proPtype", proPtype, "ktypeidOut", ktypeidOut, "ktypeidIn", ktypeidIn, "qty", qty, "ntype", ntype, "details", details), onSuccess, null);
        }
    }
}
