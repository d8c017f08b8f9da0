/*
 * Proxy for the BBS_SetupAdvancedService ajax path. Its one call, OrderAdvanceMeun, keeps that
 * spelling because the string names the remote method. It sends the IHashObject under "obj" and
 * reports a Boolean through onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_SetupAdvancedServiceProxy : PageServiceProxy
    {
        public BBS_SetupAdvancedServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_SetupAdvancedService.ajax")
        {
        }
        public void OrderAdvanceMeun(
            IHashObject obj,
            WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Invoke(
                "OrderAdvanceMeun",
                new HashObject(
                    new String[] { "obj" },
                    new Object[] { obj }),
                onSuccess,
                null);
        }
    }
}
