/*
 * Proxy for CarpaServer.Crm.CustomerService.ajax with Add and Modify; the System import is needed
 * for the DateTime result type of Add.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;
using System;

namespace CarpaServer.Crm.Proxy {
    public class CustomerServiceProxy : PageServiceProxy {
        public CustomerServiceProxy()
			: base("CarpaServer/CarpaServer.Crm.CustomerService.ajax") {
        }

        public void Add(IHashObject data, WebServiceSucceedEventHandler<DateTime> onSuccess) {
            base.Invoke("Add", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }

        /// <summary>
        /// Sends the same data key as Add, but its handler expects an int rather than a DateTime.
        /// </summary>
        public void Modify(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke("Modify", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
    }
}
