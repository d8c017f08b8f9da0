/*
 * Proxy bound to a fixed service path; it declares no operations, relying on its base class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stat.Proxy{
	public class SingleProductAnalyseInputServiceProxy:PageServiceProxy{
		public SingleProductAnalyseInputServiceProxy():base("CarpaServer/CarpaServer.Stat.SingleProductAnalyseInputService.ajax"){}
	}
}
