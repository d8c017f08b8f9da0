/*
 * Binds a page proxy to the CouponInputService ajax endpoint and adds no calls.
 */
namespace CarpaServer.Vch.Proxy
{
    using Carpa.Net;
	using Carpa;
	using Carpa.Collections;

    public class CouponInputServiceProxy:PageServiceProxy
    {
        public CouponInputServiceProxy(): base("CarpaServer/CarpaServer.Vch.CouponInputService.ajax")
        {
                
        }
    
    }
} 
