/*
 * Sends bill-selection queries to SelectBillService. DoQuery wraps the caller's hash object under
 * one key, invokes the remote DoQuery and passes the IHashObject result to onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.vch.Proxy
{
    ///<summary>
    ///SelectBillService页面服务代理类
    ///</summary>
    public class SelectBillServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///SelectBillService页面服务代理类
        ///</summary>
        public SelectBillServiceProxy(): base(

        "CarpaServer/CarpaServer.vch.SelectBillService.ajax")
        {
            
        }

        /// <summary>
        /// 单据选择
        /// </summary>
        /// <param name="objOrderSel">过度参数</param>
        /// <param name="onSuccess">Post成功执行代码</param>
        public void DoQuery(IHashObject objOrderSel, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // objOrderSel is forwarded whole, and nothing in it is read or changed before sending.
            this.Invoke<IHashObject>("DoQuery", new HashObject(
          new String[] { "objOrderSel" },
          new Object[] { objOrderSel }), onSuccess, null);
        }
    }
}
