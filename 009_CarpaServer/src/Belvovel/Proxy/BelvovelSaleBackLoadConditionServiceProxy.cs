/*
 * Client proxy that declares no calls of its own and only binds PageServiceProxy to the
 * BelvovelSaleBackLoadConditionService ajax path.
 */
namespace CarpaServer.Belvovel.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class BelvovelSaleBackLoadConditionServiceProxy : PageServiceProxy
    {

        public BelvovelSaleBackLoadConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.BelvovelSaleBackLoadConditionService.ajax")
        {
        }
    }
}
