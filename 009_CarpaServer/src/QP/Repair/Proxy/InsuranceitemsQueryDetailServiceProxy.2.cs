/*
 * Proxy bound to the QP InsuranceitemsQueryDetailService endpoint, adding no calls beyond its base
 * class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Repair.Proxy {
	public class InsuranceitemsQueryDetailServiceProxy : PageServiceProxy {
		public InsuranceitemsQueryDetailServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.InsuranceitemsQueryDetailService.ajax") { }
	}
}
