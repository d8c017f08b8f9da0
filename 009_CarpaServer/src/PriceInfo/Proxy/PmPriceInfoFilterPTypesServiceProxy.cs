using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceInfo.Proxy
{
	/// <summary>
	/// CarpaServer.PriceInfo.PmPriceInfoFilterPTypesServiceProxy
	/// </summary>
	public class PmPriceInfoFilterPTypesServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// PmPriceInfoFilterPTypesServiceProxy类的构造函数
		/// </summary>
		public PmPriceInfoFilterPTypesServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PmPriceInfoFilterPTypesService.ajax") { }
	}
}
