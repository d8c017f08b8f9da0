/*
 * Points a page service proxy at the ShowStypeInfoService ajax endpoint and adds no calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceProtect.Proxy
{
    public class ShowStypeInfoServiceProxy : PageServiceProxy
    {
        public ShowStypeInfoServiceProxy()
            : base("CarpaServer/CarpaServer.PriceProtect.ShowStypeInfoService.ajax") { }
    }
}
