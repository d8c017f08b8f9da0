/*
 * Adds to the MoneyBillServiceProxy base a getLoadedData call that takes no arguments, and a
 * GetCurrencyInfo lookup keyed by cid in callback and returning forms, all made through the
 * inherited Invoke.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class AccountCredenceBillServiceProxy: MoneyBillServiceProxy
    {
        /// <summary>
        /// Unlike the other proxies here, this class passes its path to the MoneyBillServiceProxy
        /// constructor rather than straight to PageServiceProxy.
        /// </summary>
        public AccountCredenceBillServiceProxy():base("CarpaServer/CarpaServer.Vch.AccountCredenceBillService.ajax"){}
        /// <summary>
        /// Sends an empty HashObject; the untyped handler means onSuccess receives no result data.
        /// </summary>
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("getLoadedData",new HashObject(),onSuccess,null);

        }

        /// <summary>
        /// 得到当前币种的汇率信息
        /// </summary>
        public void GetCurrencyInfo(String cid,WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetCurrencyInfo",new HashObject(new String []{"cid"},new Object []{cid}),onSuccess,null);

        }

        /// <summary>
        /// 得到当前币种的汇率信息
        /// </summary>
        public IHashObject GetCurrencyInfo(String cid)
        {
            return this.Invoke<IHashObject>("GetCurrencyInfo",new HashObject(new String []{"cid"},new Object []{cid}));

        }

    }
}
