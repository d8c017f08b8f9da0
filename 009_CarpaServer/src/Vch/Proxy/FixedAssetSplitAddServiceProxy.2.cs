/*
 * Binds the base page service class to the FixedAssetSplitAdd service path and adds no calls.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
	public class FixedAssetSplitAddServiceProxy : PageServiceProxy {

		public FixedAssetSplitAddServiceProxy() : base("CarpaServer/CarpaServer.Vch.FixedAssetSplitAddService.ajax") {
		}

	}

}
