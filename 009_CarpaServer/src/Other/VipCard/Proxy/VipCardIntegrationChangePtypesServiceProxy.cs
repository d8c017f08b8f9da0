using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardIntegrationChangePtypes page.
    /// </summary>
    public class VipCardIntegrationChangePtypesServiceProxy : PageServiceProxy
    {
        public VipCardIntegrationChangePtypesServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipCardIntegrationChangePtypesService.ajax")
        {
        }
    }
}
