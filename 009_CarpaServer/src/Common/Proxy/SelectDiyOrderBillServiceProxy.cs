/*
 * Proxy for one remote call, SerchDiyOrder, which sends a caller-built hash under the key "hash"
 * and types the reply given to onSuccess as a non-generic IList.
 */
using Carpa.Collections;
using System.Collections;
using System.Collections.Generic;


namespace CarpaServer.Common.Proxy
{
    public class SelectDiyOrderBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SelectDiyOrderBillServiceProxy()
            : base("CarpaServer/CarpaServer.Common.SelectDiyOrderBillService.ajax")
        {
        }

        public void SerchDiyOrder(IHashObject hash, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("SerchDiyOrder", new HashObject(new string[] { "hash" }, new object[] { hash }), onSuccess);
        }
    }
}
