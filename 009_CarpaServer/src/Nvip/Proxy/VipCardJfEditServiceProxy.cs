/*
 * Binds a page service proxy to the Nvip VipCardJfEdit service path and declares no remote
 * operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Nvip.VipCardJfEditService.ajax
    /// </summary>
    public class VipCardJfEditServiceProxy : PageServiceProxy
    {
        public VipCardJfEditServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCardJfEditService.ajax") { }
        

    }
}
