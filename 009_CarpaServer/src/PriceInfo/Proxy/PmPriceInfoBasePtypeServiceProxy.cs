/*
 * Binds the PmPriceInfoBasePtypeService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.PriceInfo.Proxy
{
	public class PmPriceInfoBasePtypeServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PmPriceInfoBasePtypeServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PmPriceInfoBasePtypeService.ajax")
		{
		}
	}
}
