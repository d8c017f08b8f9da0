/*
 * Binds a page proxy to the barcode print count service path and adds no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy 
{
    public class BarcodePrintCountServiceProxy : PageServiceProxy 
    {

        public BarcodePrintCountServiceProxy() : 
            base("CarpaServer/CarpaServer.Common.BarcodePrintCountService.ajax") 
        {
        }
    }
}
