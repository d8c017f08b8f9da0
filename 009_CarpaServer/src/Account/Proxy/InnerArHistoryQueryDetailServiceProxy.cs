/*
 * Points a page service proxy at the InnerArHistoryQueryDetailService endpoint, with no methods of
 * its own.
 */
namespace CarpaServer.Account.Proxy
{
	public class InnerArHistoryQueryDetailServiceProxy : Carpa.Net.PageServiceProxy
	{
		public InnerArHistoryQueryDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.InnerArHistoryQueryDetailService.ajax") {}

	}
} 
