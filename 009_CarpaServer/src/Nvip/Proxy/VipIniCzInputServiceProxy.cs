/*
 * Binds a proxy to the remote VipIniCzInputService .ajax address and adds no operations of its
 * own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
    using CarpaServer;

    public class VipIniCzInputServiceProxy : PageServiceProxy
    {
        public VipIniCzInputServiceProxy()
            : base("CarpaServer/CarpaServer.Nvip.VipIniCzInputService.ajax")
        {
        }
    }
}
