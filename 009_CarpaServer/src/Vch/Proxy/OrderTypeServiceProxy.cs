/*
 * Proxy for the OrderTypeService ajax address, declaring no calls beyond those inherited from
 * PageServiceProxy.
 */
namespace CarpaServer.Vch.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;
    
    public class OrderTypeServiceProxy: PageServiceProxy
    {
        public OrderTypeServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.OrderTypeService.ajax")
        {
        }
    }
}
