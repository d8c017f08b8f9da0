/*
 * Client proxy with no methods of its own, tied through the base constructor to the
 * StatBtypeSellBackListService ajax path.
 */
namespace CarpaServer.Stat.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class StatBtypeSellBackListServiceProxy : PageServiceProxy
    {

        public StatBtypeSellBackListServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.StatBtypeSellBackListService.ajax")
        {
        }
    }
}
