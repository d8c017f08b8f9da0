/*
 * Binds the PmPriceInfoInputService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.PriceInfo.Proxy
{
	public class PmPriceInfoInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PmPriceInfoInputServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PmPriceInfoInputService.ajax")
		{
		}
	}
}
