/*
 * Proxy that derives from GoodsBillServiceProxy rather than PageServiceProxy, so it inherits
 * whatever that class offers. It adds one callback-only call, GetAllBillIndex, whose result
 * arrives as an IList.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Test.Proxy
{
    public class SQLiteRetailBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
        /// Needs GoodsBillServiceProxy to have a constructor that takes the path string.
        /// </summary>
        public SQLiteRetailBillServiceProxy()
            : base("CarpaServer/CarpaServer.Test.SQLiteRetailBillService.ajax")
        { }
        public void GetAllBillIndex(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The operation takes no arguments, so an empty HashObject is passed.
            base.Invoke("GetAllBillIndex", new HashObject(), onSuccess, null);
        }
    }
}
