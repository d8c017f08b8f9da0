/*
 * Five path-only proxies for stock services. Each constructor passes one .ajax path to
 * PageServiceProxy, and none declares a remote call of its own, so each reaches its service only
 * through inherited members.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    public class VirtualStcokItemQueryServiceProxy : PageServiceProxy
    {
		public VirtualStcokItemQueryServiceProxy () : base("CarpaServer/CarpaServer.Stock.VirtualStcokItemQueryService.ajax")
		{
		}
			
    }

    public class FactStocksDistributeServiceProxy : PageServiceProxy
    {
		public FactStocksDistributeServiceProxy () : base("CarpaServer/CarpaServer.Stock.FactStocksDistributeService.ajax")
		{
		}
			
    }

    public class FactAccountStockDifferenceServiceProxy : PageServiceProxy
    {
		public FactAccountStockDifferenceServiceProxy () : base("CarpaServer/CarpaServer.Stock.FactAccountStockDifferenceService.ajax")
		{
		}
			
    }

    /// <summary>
    /// Each path follows the same pattern: CarpaServer/ plus the full service type name plus .ajax,
    /// here CarpaServer.Stock.PosAllotApplyBillQueryService.ajax.
    /// </summary>
    public class PosAllotApplyBillQueryServiceProxy : PageServiceProxy
    {
		public PosAllotApplyBillQueryServiceProxy () : base("CarpaServer/CarpaServer.Stock.PosAllotApplyBillQueryService.ajax")
		{
		}
			
    }

    public class DeliveryCheckQueryServiceProxy : PageServiceProxy
    {
		public DeliveryCheckQueryServiceProxy () : base("CarpaServer/CarpaServer.Stock.DeliveryCheckQueryService.ajax")
		{
		}
			
    }

}
