using Carpa.Net;

namespace CarpaServer.Other.EShop.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsBaseInfoErrorList page.
    /// </summary>
    public class GoodsBaseInfoErrorListServiceProxy : PageServiceProxy
    {
        public GoodsBaseInfoErrorListServiceProxy()
            : base("CarpaServer/CarpaServer.Other.EShop.GoodsBaseInfoErrorListService.ajax")
        {
        }
    }
}
