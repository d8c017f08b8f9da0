/*
 * Binds the base proxy to the Sale BTypeSaleOrderDistributingListService path; no operations are
 * declared here.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy {
	[IgnoreServiceProxy]
	public class BTypeSaleOrderDistributingListServiceProxy : PageServiceProxy {
		public BTypeSaleOrderDistributingListServiceProxy() : base("CarpaServer/CarpaServer.Sale.BTypeSaleOrderDistributingListService.ajax") { }
	}
}
