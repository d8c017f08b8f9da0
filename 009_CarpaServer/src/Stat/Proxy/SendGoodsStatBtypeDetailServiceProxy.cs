/*
 * Binds the base page service class to the SendGoodsStatBtypeDetail service path and adds no
 * calls.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy {
	public class SendGoodsStatBtypeDetailServiceProxy : PageServiceProxy {

		public SendGoodsStatBtypeDetailServiceProxy() : base("CarpaServer/CarpaServer.Stat.SendGoodsStatBtypeDetailService.ajax") {
		}

	}

}
