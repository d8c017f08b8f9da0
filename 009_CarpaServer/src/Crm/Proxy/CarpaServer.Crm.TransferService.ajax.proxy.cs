/*
 * Proxy for the TransferService ajax path with a single callback-only call. TransferData wraps the
 * caller's IHashObject under the key "data" and hands the server's Int32 reply to onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    public class TransferServiceProxy : PageServiceProxy
    {
        public TransferServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.TransferService.ajax")
        {
        }
        public void TransferData(IHashObject data,
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            Invoke("TransferData",
                new HashObject(
                new String[]{"data"},
                new Object[]{data}),
                onSuccess,
                null);
        }
    }
}
