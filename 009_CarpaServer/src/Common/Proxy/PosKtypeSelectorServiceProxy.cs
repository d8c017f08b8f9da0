/*
 * Binds a proxy to the remote PosKtypeSelectorService .ajax address and adds no operations of its
 * own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    using CarpaServer;

    public class PosKtypeSelectorServiceProxy : PageServiceProxy
    {
        public PosKtypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.PosKtypeSelectorService.ajax")
        {
        }
    }
}
