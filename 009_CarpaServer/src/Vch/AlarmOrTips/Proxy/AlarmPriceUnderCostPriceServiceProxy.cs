/*
 * Binds a page proxy to the AlarmPriceUnderCostPriceService ajax endpoint. It has no calls of its
 * own.
 */
namespace CarpaServer.Vch.AlarmOrTips.Proxy
{
    using Carpa.Net;
	using Carpa;
	using Carpa.Collections;

    public class AlarmPriceUnderCostPriceServiceProxy:PageServiceProxy
    {
        public AlarmPriceUnderCostPriceServiceProxy(): base("CarpaServer/CarpaServer.Vch.AlarmOrTips.AlarmPriceUnderCostPriceService.ajax")
        {
                
        }
    
    }
} 
