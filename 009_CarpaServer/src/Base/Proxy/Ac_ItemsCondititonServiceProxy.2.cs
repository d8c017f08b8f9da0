/*
 * Same pattern: a proxy that fixes one endpoint path for PageServiceProxy.
 */
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class Ac_ItemsCondititonServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The path spells Condititon the same way as this class name.
        /// </summary>
        public Ac_ItemsCondititonServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_ItemsCondititonService.ajax")
        {
        }
    }
}
