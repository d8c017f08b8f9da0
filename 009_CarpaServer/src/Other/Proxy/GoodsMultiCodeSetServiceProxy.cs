using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsMultiCodeSet page.
    /// </summary>
    public class GoodsMultiCodeSetServiceProxy : PageServiceProxy
    {
        public GoodsMultiCodeSetServiceProxy()
            : base("CarpaServer/CarpaServer.Other.GoodsMultiCodeSetService.ajax")
        {
        }
    }
}
