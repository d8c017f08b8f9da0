using Carpa.Net;

namespace CarpaServer.Tc.Proxy
{
    /// <summary>
    /// The page service of the client's ShopSelctor page.
    /// </summary>
    public class ShopSelctorServiceProxy : PageServiceProxy
    {
        public ShopSelctorServiceProxy()
            : base("CarpaServer/CarpaServer.Tc.ShopSelctorService.ajax")
        {
        }
    }
}
