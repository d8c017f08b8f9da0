using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// The page service of the client's TBrCondSaleAnaly condition page (Common); the page calls
	/// nothing of it beyond what PageServiceProxy holds.
	/// </summary>
	public class TBrCondSaleAnalyServiceProxy : PageServiceProxy
	{
		public TBrCondSaleAnalyServiceProxy() : base("CarpaServer/CarpaServer.Common.TBrCondSaleAnalyService.ajax")
		{
		}
	}
}
