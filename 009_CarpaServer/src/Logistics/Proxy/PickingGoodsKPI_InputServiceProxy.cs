/*
 * Binds a proxy to the remote PickingGoodsKPI_InputService .ajax address and declares no
 * operations of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Logistics.Proxy
{
    using CarpaServer;

    public class PickingGoodsKPI_InputServiceProxy : PageServiceProxy
    {
        public PickingGoodsKPI_InputServiceProxy()
            : base("CarpaServer/CarpaServer.Logistics.PickingGoodsKPI_InputService.ajax")
        {
        }
    }
}
