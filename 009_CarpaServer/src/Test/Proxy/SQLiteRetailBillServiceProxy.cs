/*
 * Derives from GoodsBillServiceProxy and passes this service path to its constructor. It adds
 * GetAllBillIndex, which sends an empty HashObject and yields an IList to the callback.
 */
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Test.Proxy
{
    public class SQLiteRetailBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy

    {
        public SQLiteRetailBillServiceProxy() : base("CarpaServer/CarpaServer.Test.SQLiteRetailBillService.ajax") { }     
        public void GetAllBillIndex(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetAllBillIndex",new HashObject(), onSuccess);
        }

    }
}
