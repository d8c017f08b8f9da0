using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipQueryCond_WithVIPType page.
    /// </summary>
    public class VipQueryCond_WithVIPTypeServiceProxy : PageServiceProxy
    {
        public VipQueryCond_WithVIPTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipQueryCond_WithVIPTypeService.ajax")
        {
        }
    }
}
