/*
 * Binds the FixedSelectorService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class FixedSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public FixedSelectorServiceProxy() : base("CarpaServer/CarpaServer.Base.FixedSelectorService.ajax")
		{
		}
	}
}
