/*
 * Routes this PageServiceProxy to the PriceInfo BtypePriceInfoService ajax path without declaring
 * any service calls.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PriceInfo.Proxy
{
    public class BtypePriceInfoServiceProxy : PageServiceProxy
    {
        public BtypePriceInfoServiceProxy()
            : base("CarpaServer/CarpaServer.PriceInfo.BtypePriceInfoService.ajax")
        {
        }

    }
}
