using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Page proxy with no extra methods; calls go through the base PageServiceProxy at this
    /// endpoint.
    /// </summary>
    public class VipCardSelectorServiceProxy : Carpa.Net.PageServiceProxy
    {
        public VipCardSelectorServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.VipCardSelectorService.ajax")
        {
        }
    }
}
