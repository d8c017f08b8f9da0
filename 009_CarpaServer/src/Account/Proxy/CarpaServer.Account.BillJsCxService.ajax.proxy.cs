/*
 * Wraps one remote call, StopMoney, for the BillJsCxService ajax path. Its five arguments are
 * packed by name into a HashObject, and the Int32 reply reaches the caller only through onSuccess,
 * since there is no direct-return overload.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class BillJsCxServiceProxy : PageServiceProxy
    {
        public BillJsCxServiceProxy()
            : base("CarpaServer/CarpaServer.Account.BillJsCxService.ajax")
        {
        }
        public void StopMoney(
			String nbillid,
			String ntype,
			Int32  billtype,
			String btypeid,
            Int32  did,
        WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            // The keys array and the values array pair up by position, so reordering one without
            // the other sends values under the wrong names.
            Invoke(
                "StopMoney",
                new HashObject(
                    new String[] { "nbillid", "ntype", "billtype", "btypeid", "did" },
                    new Object[] { nbillid,    ntype, billtype,   btypeid,   did }),
                onSuccess,
                null);
        }
    }
}
