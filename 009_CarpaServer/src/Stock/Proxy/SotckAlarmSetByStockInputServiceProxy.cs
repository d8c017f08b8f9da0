/*
 * Binds the base page service class to the SotckAlarmSetByStockInput service path and adds no
 * calls.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
	public class SotckAlarmSetByStockInputServiceProxy : PageServiceProxy {

		public SotckAlarmSetByStockInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.SotckAlarmSetByStockInputService.ajax") {
		}

	}

}
