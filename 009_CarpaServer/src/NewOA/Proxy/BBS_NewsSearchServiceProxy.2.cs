/*
 * Binds a page service proxy to the BBS_NewsSearchService path and adds no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy {
	/// <summary>
	/// 新闻查看
	/// </summary>
	public class BBS_NewsSearchServiceProxy : PageServiceProxy {

		public BBS_NewsSearchServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_NewsSearchService.ajax") { }
	}
}
