/*
 * Binds a PageServiceProxy to the D_AssetBusinessTypeSelectorService path; it declares nothing
 * beyond the constructor.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class D_AssetBusinessTypeSelectorServiceProxy : PageServiceProxy
    {
        public D_AssetBusinessTypeSelectorServiceProxy():
            base("CarpaServer/CarpaServer.Common.D_AssetBusinessTypeSelectorService.ajax")
		{
		}
    }
}
