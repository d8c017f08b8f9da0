/*
 * Binds a PageServiceProxy to the BussinesDetailsListService path and adds no methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.AC.Proxy
{
    public class BussinesDetailsListServiceProxy : PageServiceProxy
    {
        public BussinesDetailsListServiceProxy():
            base("CarpaServer/CarpaServer.AC.BussinesDetailsListService.ajax")
		{
		}
    }
}
