/*
 * Binds a page proxy to the PromoListService ajax endpoint and defines no service calls of its
 * own.
 */
namespace CarpaServer.PromoForBill.Proxy
{
    using Carpa.Net;
	using Carpa;
	using Carpa.Collections;

    public class PromoListServiceProxy:PageServiceProxy
    {
        public PromoListServiceProxy(): base("CarpaServer/CarpaServer.PromoForBill.PromoListService.ajax")
        {
                
        }
    
    }
} 
