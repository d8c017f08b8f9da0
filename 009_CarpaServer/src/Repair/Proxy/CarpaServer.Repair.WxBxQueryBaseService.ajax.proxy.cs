/*
 * Proxy for the WxBxQueryBaseService ajax path with one callback-only call, PtypeOpertate. It
 * sends a single String under "idStr" and hands the server's IList reply to onSuccess, since there
 * is no direct-return overload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Carpa.UI;

namespace CarpaServer.Repair.Proxy
{
    public class WxBxQueryBaseServiceProxy : PageServiceProxy
    {
        public WxBxQueryBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxBxQueryBaseService.ajax")
        {
        }
        public void PtypeOpertate(
            String idStr,
            WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke(
                "PtypeOpertate",
                new HashObject(
                    new String[] { "idStr" },
                    new Object[] { idStr }),
                onSuccess,
                null);
        }
    }
}
