/*
 * Sets the .ajax service address for the base page proxy and declares no methods of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class UBarPrintSelPtypeServiceProxy : PageServiceProxy
    {
        public UBarPrintSelPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Base.UBarPrintSelPtypeService.ajax")
        {
        }
    }
}
