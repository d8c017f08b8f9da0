/*
 * Client proxy for the AcTotalFromService endpoint; its one asynchronous Del call sends a name and
 * bill type and reports a bool.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy {
	public class AcTotalFromServiceProxy : PageServiceProxy {
		public AcTotalFromServiceProxy() : base("CarpaServer/CarpaServer.Account.AcTotalFromService.ajax") { }
		public void Del(string name, int billtype, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("Del", new HashObject(new string[] {"name", "billtype"}, name, billtype), onSuccess);
		}
	}
}
