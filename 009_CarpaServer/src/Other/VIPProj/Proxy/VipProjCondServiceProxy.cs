using Carpa.Net;

namespace CarpaServer.Other.VIPProj.Proxy
{
    /// <summary>
    /// The page service of the client's VipProjCond page.
    /// </summary>
    public class VipProjCondServiceProxy : PageServiceProxy
    {
        public VipProjCondServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VIPProj.VipProjCondService.ajax")
        {
        }
    }
}
