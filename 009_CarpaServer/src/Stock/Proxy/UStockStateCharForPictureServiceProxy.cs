/*
 * Supplies the .ajax service address to the base page proxy and adds no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Stock.Proxy
{
    public class UStockStateCharForPictureServiceProxy : PageServiceProxy
    {
        public UStockStateCharForPictureServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.UStockStateCharForPictureService.ajax")
        {
        }
    }
}
