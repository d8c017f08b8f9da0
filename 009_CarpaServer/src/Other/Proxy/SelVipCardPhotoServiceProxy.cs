using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's SelVipCardPhoto page.
    /// </summary>
    public class SelVipCardPhotoServiceProxy : PageServiceProxy
    {
        public SelVipCardPhotoServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SelVipCardPhotoService.ajax")
        {
        }
    }
}
