/*
 * Binds a proxy to the remote VipCardPassWordInputService .ajax address and declares no operations
 * of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
    using CarpaServer;

    public class VipCardPassWordInputServiceProxy : PageServiceProxy
    {
        public VipCardPassWordInputServiceProxy()
            : base("CarpaServer/CarpaServer.Nvip.VipCardPassWordInputService.ajax")
        {
        }
    }
}
