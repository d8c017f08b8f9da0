/*
 * Address-only proxy whose constructor passes the SalePlan batch-config service address to
 * PageServiceProxy.
 */
namespace CarpaServer.SalePlan.Proxy
{
 
	#region BatchConfigTimeServiceProxy
	
	public class BatchConfigTimeServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public BatchConfigTimeServiceProxy()
			:base("CarpaServer/CarpaServer.SalePlan.BatchConfigTimeService.ajax")
		{
		}
	
	}
	
	#endregion
}
