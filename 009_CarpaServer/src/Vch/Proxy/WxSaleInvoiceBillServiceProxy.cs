/*
 * Proxy for the remote WxSaleInvoiceBillService, built on GoodsBillServiceProxy and bound to that
 * service's .ajax path through the base constructor. It adds one call, LoadWxBill, which reports
 * its result through a callback.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 功能节点名:"微信销售开票"
    /// 自定义的WebSevice调用代理类。
    /// </summary>
    public class WxSaleInvoiceBillServiceProxy : GoodsBillServiceProxy
    {
        /// <summary>
        /// 初始化一个WxSaleInvoiceBillServiceProxy类实例。
        ///!</summary>
        public WxSaleInvoiceBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.WxSaleInvoiceBillService.ajax")
        {
        }
        #region
        /// <summary>
        /// WebService: CarpaServer.Vch.WxSaleInvoiceBillService.LoadWxBill 的代理方法。
        /// 自定义的WebSevice调用代理方法。
        ///!</summary>
        ///<param name="billnumberIds">类型:System.String。</param>
        public void LoadWxBill(string billnumberIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Sends billnumberIds as one string under the key "billnumberIds". The IHashObject
            // reply goes to onSuccess rather than being returned.
            Invoke<IHashObject>("LoadWxBill", new HashObject(
                new string[] { "billnumberIds" },
                new object[] { billnumberIds }),
                onSuccess, null);
        }
        #endregion
    }
}
