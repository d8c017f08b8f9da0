/*
 * Binds the base page service class to the VipScoreStatisticsInput service path and adds no calls
 * of its own.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy {
	public class VipScoreStatisticsInputServiceProxy : PageServiceProxy {

		public VipScoreStatisticsInputServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipScoreStatisticsInputService.ajax") {
		}

	}

}
