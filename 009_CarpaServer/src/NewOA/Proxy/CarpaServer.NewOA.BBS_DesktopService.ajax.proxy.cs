/*
 * Proxy for the BBS_DesktopService ajax path with one argument-less call, GetTakeWebService. It
 * sends an empty HashObject and hands the reply to onSuccess typed only as Object, so the caller
 * must cast it.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Carpa.UI;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_DesktopServiceProxy : PageServiceProxy
    {
        public BBS_DesktopServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_DesktopService.ajax")
        {
        }
        public void GetTakeWebService(
            WebServiceSucceedEventHandler<Object> onSuccess)
        {
            Invoke(
                "GetTakeWebService",
                new HashObject(),
                onSuccess,
                null);
        }
    }
}
