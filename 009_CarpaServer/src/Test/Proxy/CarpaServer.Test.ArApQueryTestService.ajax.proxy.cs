/*
 * Proxy for the ArApQueryTestService ajax path with one callback-only call, AddData. It sends
 * usercode and fullname as Strings and reports the server's Int32 reply through onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Test.Proxy
{
    public class ArApQueryTestServiceProxy : PageServiceProxy
    {
        public ArApQueryTestServiceProxy()
            : base("CarpaServer/CarpaServer.Test.ArApQueryTestService.ajax")
        {
        }
        public void AddData(
            String usercode,
            String fullname,
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            // The keys and values arrays pair by position, so usercode and fullname must stay in
            // the same order in both arrays.
            Invoke(
                "AddData",
                new HashObject(
                    new String[] { "usercode", "fullname" },
                    new Object[] { usercode, fullname }),
                onSuccess,
                null);
        }
    }
}
