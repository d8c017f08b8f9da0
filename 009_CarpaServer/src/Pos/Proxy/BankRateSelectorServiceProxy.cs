/*
 * Binds the base page service class to the BankRateSelector service path and adds no calls.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy {
	public class BankRateSelectorServiceProxy : PageServiceProxy {

		public BankRateSelectorServiceProxy() : base("CarpaServer/CarpaServer.Pos.BankRateSelectorService.ajax") {
		}

	}

}
