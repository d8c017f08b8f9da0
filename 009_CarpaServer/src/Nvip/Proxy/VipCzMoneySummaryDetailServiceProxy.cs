/*
 * Binds the base page service class to the VipCzMoneySummaryDetail service path and adds no calls
 * of its own.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy {
	public class VipCzMoneySummaryDetailServiceProxy : PageServiceProxy {

		public VipCzMoneySummaryDetailServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCzMoneySummaryDetailService.ajax") {
		}

	}

}
