/*
 * Address-only proxy whose constructor passes the reconciliation service address to
 * PageServiceProxy.
 */
namespace CarpaServer.Service.Proxy
{
 
	#region Ac_ReconciliationServiceProxy
	
	public class Ac_ReconciliationServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public Ac_ReconciliationServiceProxy()
			:base("CarpaServer/CarpaServer.Service.Ac_ReconciliationService.ajax")
		{
		}
	
	}
	
	#endregion
}
