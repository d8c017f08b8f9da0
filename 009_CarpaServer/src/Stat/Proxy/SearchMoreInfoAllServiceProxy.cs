using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
	/// <summary>
	/// Client-side proxy bound to the SearchMoreInfoAll service address, with no call methods.
	/// </summary>
	public class SearchMoreInfoAllServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SearchMoreInfoAllServiceProxy() : base("CarpaServer/CarpaServer.Stat.SearchMoreInfoAllService.ajax")
		{
		}
	}
}
