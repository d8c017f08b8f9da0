/*
 * Binds a PageServiceProxy to the PtypePurchaseOrSaleSelectorService path; it declares nothing
 * beyond the constructor.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class PtypePurchaseOrSaleSelectorServiceProxy : PageServiceProxy
    {
        public PtypePurchaseOrSaleSelectorServiceProxy():
            base("CarpaServer/CarpaServer.Common.PtypePurchaseOrSaleSelectorService.ajax")
		{
		}
    }
}
