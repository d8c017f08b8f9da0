using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's CalmebexVersionInfo page.
    /// </summary>
    public class CalmebexVersionInfoServiceProxy : PageServiceProxy
    {
        public CalmebexVersionInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Other.CalmebexVersionInfoService.ajax")
        {
        }
    }
}
