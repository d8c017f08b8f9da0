/*
 * Binds the base page proxy to the SysGnUseCountService path and adds no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class SysGnUseCountServiceProxy : PageServiceProxy
    {
        public SysGnUseCountServiceProxy()
            : base("CarpaServer/CarpaServer.Service.SysGnUseCountService.ajax")
        {
        }
    }
}
