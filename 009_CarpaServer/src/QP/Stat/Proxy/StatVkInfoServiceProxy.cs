/*
 * Binds a page service proxy to the StatVkInfoService path and adds no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy {
	//交易查询
	public class StatVkInfoServiceProxy : PageServiceProxy {

		public StatVkInfoServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StatVkInfoService.ajax") { }
	}
}
