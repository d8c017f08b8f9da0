/*
 * Binds the base page service class to the SInventoryTypeSelector service path and adds no calls
 * of its own.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ReportSelectorBase.Proxy {
	public class SInventoryTypeSelectorServiceProxy : PageServiceProxy {

		public SInventoryTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.SInventoryTypeSelectorService.ajax") {
		}

	}

}
