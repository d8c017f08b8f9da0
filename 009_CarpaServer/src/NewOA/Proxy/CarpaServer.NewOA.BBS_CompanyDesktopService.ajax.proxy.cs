/*
 * Proxy for the BBS_CompanyDesktopService ajax path. It derives from OAUtilsClientServiceProxy
 * rather than PageServiceProxy and adds CheckCol, which sends an IHashObject under "data" and
 * returns an Int32 through onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_CompanyDesktopServiceProxy : OAUtilsClientServiceProxy
    {
        public BBS_CompanyDesktopServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_CompanyDesktopService.ajax")
        {
        }
        public void CheckCol(
            IHashObject data,
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            Invoke(
                "CheckCol",
                new HashObject(
                    new String[] { "data" },
                    new Object[] { data }),
                onSuccess,
                null);
        }
    }
}
