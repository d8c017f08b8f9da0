/*
 * Client proxy for the CarYearCheckAlermService ajax path, exposing getAllDataTable, which asks
 * for an IList and delivers it only through the success callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.QP.Repair.Proxy
{
    public class CarYearCheckAlermServiceProxy : PageServiceProxy
    {
        public CarYearCheckAlermServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.CarYearCheckAlermService.ajax") { }

        /// <summary>
        /// The key string keeps the parameter's exact casing, PagerId.
        /// </summary>
        public void getAllDataTable(System.String PagerId, WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList>("getAllDataTable", new HashObject(new string[] { "PagerId" },
                                    new object[] { PagerId }), onSuccess);
        }

    }
}
