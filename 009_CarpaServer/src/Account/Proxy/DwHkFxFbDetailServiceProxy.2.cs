/*
 * Routes this PageServiceProxy to the Account DwHkFxFbDetailService ajax path without declaring
 * any service calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    public class DwHkFxFbDetailServiceProxy : PageServiceProxy
    {
        public DwHkFxFbDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Account.DwHkFxFbDetailService.ajax")
        {
        }

    }
}
