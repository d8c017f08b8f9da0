/*
 * Proxy built on GoodsBillServiceProxy that adds two row-level calls: CheckIsUseOrder, which
 * passes a Boolean result to onSuccess, and SetIsStop, which sends the row with an integer flag
 * and returns no result.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class BuyRequestBillServiceProxy : GoodsBillServiceProxy
    {
        public BuyRequestBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BuyRequestBillService.ajax") { }     
        public void CheckIsUseOrder(IHashObject row, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("CheckIsUseOrder", new HashObject(new string[]{"row"}, new object[]{row}), onSuccess);
        }
        /// <summary>
        /// The key and value arrays are matched by position, so "row" pairs with row and "flag"
        /// with flag only while both arrays keep the same order.
        /// </summary>
        public void SetIsStop(IHashObject row, System.Int32 flag, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SetIsStop", new HashObject(new string[]{"row", "flag"}, new object[]{row, flag}), onSuccess);
        }

    }
}
