/*
 * Client proxy adding no calls; it only binds PageServiceProxy to the
 * SaleTypeGatherDetailBaseService ajax path.
 */
namespace CarpaServer.Stat.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class SaleTypeGatherDetailBaseServiceProxy : PageServiceProxy
    {

        public SaleTypeGatherDetailBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.SaleTypeGatherDetailBaseService.ajax")
        {
        }
    }
}
