/*
 * Points a page service proxy at the CarUseDetailQueryService ajax endpoint and adds no calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.CarMgr.Proxy
{
    public class CarUseDetailQueryServiceProxy : PageServiceProxy
    {
        public CarUseDetailQueryServiceProxy()
            : base("CarpaServer/CarpaServer.CarMgr.CarUseDetailQueryService.ajax") { }
    }
}
