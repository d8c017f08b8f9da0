/*
 * Binds a proxy to the SearchOtherInOutBillTreeService endpoint; beyond the path in its
 * constructor it declares nothing.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.OtherInOutBill.Proxy {
	public class SearchOtherInOutBillTreeServiceProxy : Carpa.Net.PageServiceProxy {
		public SearchOtherInOutBillTreeServiceProxy() : base("CarpaServer/CarpaServer.OtherInOutBill.SearchOtherInOutBillTreeService.ajax") {
		}
	}
}
