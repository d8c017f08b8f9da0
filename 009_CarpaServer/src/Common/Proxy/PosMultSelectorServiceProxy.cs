/*
 * Binds a proxy to the remote PosMultSelectorService .ajax address and adds no operations of its
 * own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    using CarpaServer;

    public class PosMultSelectorServiceProxy : PageServiceProxy
    {
        public PosMultSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.PosMultSelectorService.ajax")
        {
        }


    }
}
