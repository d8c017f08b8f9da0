/*
 * Defines no calls and only gives the inherited proxy the etype selector service path.
 */
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class EtypeSelectorServiceProxy : PageServiceProxy
    {
        public EtypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.EtypeSelectorService.ajax")
        {
        }
    }
}
