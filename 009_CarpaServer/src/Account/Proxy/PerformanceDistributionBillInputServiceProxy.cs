/*
 * Points a page service proxy at the PerformanceDistributionBillInputService endpoint without
 * adding any remote calls.
 */
namespace CarpaServer.Account.Proxy
{
	public class PerformanceDistributionBillInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PerformanceDistributionBillInputServiceProxy() : base("CarpaServer/CarpaServer.Account.PerformanceDistributionBillInputService.ajax") {}

	}
} 
