/*
 * Binds the POSMultiSelectorService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class POSMultiSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public POSMultiSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.POSMultiSelectorService.ajax")
		{
		}
	}
}
