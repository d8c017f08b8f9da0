using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's ImportVipCard page.
    /// </summary>
    public class ImportVipCardServiceProxy : PageServiceProxy
    {
        public ImportVipCardServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.ImportVipCardService.ajax")
        {
        }
    }
}
