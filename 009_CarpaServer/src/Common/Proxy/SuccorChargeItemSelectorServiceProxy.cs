/*
 * Binds a proxy to the SuccorChargeItemSelectorService endpoint; it declares no methods beyond the
 * constructor.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Common.Proxy {
	public class SuccorChargeItemSelectorServiceProxy : Carpa.Net.PageServiceProxy {
		public SuccorChargeItemSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.SuccorChargeItemSelectorService.ajax") {
		}
	}
}
