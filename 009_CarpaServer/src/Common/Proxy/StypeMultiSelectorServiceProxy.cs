/*
 * Binds the StypeMultiSelectorService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class StypeMultiSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public StypeMultiSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.StypeMultiSelectorService.ajax")
		{
		}
	}
}
