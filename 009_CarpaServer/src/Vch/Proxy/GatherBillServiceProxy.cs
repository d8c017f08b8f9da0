/*
 * Extends MoneyBillServiceProxy with calls to the GatherBillService path, mostly balance lookups
 * keyed on btypeid. Each wrapper names the remote method as a string and packs its arguments into
 * a HashObject whose keys and values pair by position. Most lookups come in two forms: a callback
 * form that passes onSuccess and null to Invoke, and a form that returns Invoke's result directly.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

/// <summary>
/// 收款单票据ServiceProxy,used By QP
/// </summary>
namespace CarpaServer.Vch.Proxy
{
    public class GatherBillServiceProxy : MoneyBillServiceProxy
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GatherBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.GatherBillService.ajax")
        {
        }

        /// <summary>
        /// Sends del, rate and IsMult as three keyed arguments in that order. The value array must
        /// line up with the key array, or a value lands under the wrong key.
        /// </summary>
        public void GetczyeMoney(IList del, decimal rate, int IsMult, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetczyeMoney", new HashObject(new string[] { "del", "rate", "IsMult" }, new Object[] { del, rate, IsMult })
                , onSuccess, null);
        }

        /// <summary>
        /// Untyped call with no arguments, so no typed result is requested.
        /// </summary>
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("getLoadedData", new HashObject()
                , onSuccess, null);
        }

        public void GetBtypeArApTotal(string btypeid, string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetBtypeArApTotal", new HashObject(new string[] { "btypeid", "stypeid" }, new Object[] { btypeid, stypeid })
                , onSuccess, null);
        }
        public IHashObject GetBtypeArApTotal(string btypeid, string stypeid)
        {
            return this.Invoke<IHashObject>("GetBtypeArApTotal", new HashObject(new string[] { "btypeid", "stypeid" }, new Object[] { btypeid, stypeid }));
        }
        
        /// <summary>
        /// Same lookup as GetBtypeArApTotal with cid added as a third key, so the two differ only
        /// by that argument.
        /// </summary>
        public void GetBtypeArApTotalByCID(string btypeid, string stypeid, string cid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetBtypeArApTotalByCID", new HashObject(new string[] { "btypeid", "stypeid","cid"}, new Object[] { btypeid, stypeid, cid })
                , onSuccess, null);
        }
        public IHashObject GetBtypeArApTotalByCID(string btypeid, string stypeid, string cid)
        {
            return this.Invoke<IHashObject>("GetBtypeArApTotalByCID", new HashObject(new string[] { "btypeid", "stypeid", "cid" }, new Object[] { btypeid, stypeid, cid }));
        }

        /// <summary>
        /// param is nested whole under the key param, and the reply is read as a decimal.
        /// </summary>
        public void GetBtypeArAp(IHashObject param, WebServiceSucceedEventHandler<decimal> onSuccess)
        {
            this.Invoke<decimal>("GetBtypeArAp", new HashObject(new string[] { "param" }, new Object[] { param })
                , onSuccess, null);
        }
        public decimal GetBtypeArAp(IHashObject param)
        {
            return this.Invoke<decimal>("GetBtypeArAp", new HashObject(new string[] { "param" }, new Object[] { param }));
        }

        public void GetBtypeArApByCID(IHashObject param, WebServiceSucceedEventHandler<decimal> onSuccess)
        {
            this.Invoke<decimal>("GetBtypeArApByCID", new HashObject(new string[] { "param" }, new Object[] { param })
                , onSuccess, null);
        }
        public decimal GetBtypeArApByCID(IHashObject param)
        {
            return this.Invoke<decimal>("GetBtypeArApByCID", new HashObject(new string[] { "param" }, new Object[] { param }));
        }

        /// <summary>
        /// Like GetBtypeArAp, but the reply is an IHashObject rather than a single decimal.
        /// </summary>
        public void GetArApFromBType(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetArApFromBType", new HashObject(new string[] { "param" }, new Object[] { param })
                , onSuccess, null);
        }
        public IHashObject GetArApFromBType(IHashObject param)
        {
            return this.Invoke<IHashObject>("GetArApFromBType", new HashObject(new string[] { "param" }, new Object[] { param }));
        }
    }
}
