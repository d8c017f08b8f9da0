/*
 * Binds a page service proxy to the Repair WxDzInput service path and declares no remote
 * operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy
{
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Repair.WxDzInputService.ajax
    /// </summary>
    public class WxDzInputServiceProxy : PageServiceProxy
    {
        public WxDzInputServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxDzInputService.ajax") { }
        

    }
}
