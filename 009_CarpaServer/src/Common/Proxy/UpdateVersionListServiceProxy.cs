using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Page proxy with no extra methods; calls go through the base PageServiceProxy at this
    /// endpoint.
    /// </summary>
    public class UpdateVersionListServiceProxy : Carpa.Net.PageServiceProxy
    {
        public UpdateVersionListServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.UpdateVersionListService.ajax")
        {
        }
    }
}
