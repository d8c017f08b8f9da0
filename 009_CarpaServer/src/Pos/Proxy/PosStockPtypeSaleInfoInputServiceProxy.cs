/*
 * Binds a proxy to the remote PosStockPtypeSaleInfoInputService .ajax address and declares no
 * operations of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy
{
    using CarpaServer;

    public class PosStockPtypeSaleInfoInputServiceProxy : PageServiceProxy
    {
        public PosStockPtypeSaleInfoInputServiceProxy()
            : base("CarpaServer/CarpaServer.Pos.PosStockPtypeSaleInfoInputService.ajax")
        {
        }
    }
}
