/*
 * Client proxy for the BillColumnDIYConfigService endpoint; SaveConfig sends a bill type, a flag
 * for applying the setting to all operators and the list of column data, and reports a bool.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Collections;
namespace CarpaServer.Common.Proxy {
	public class BillColumnDIYConfigServiceProxy : PageServiceProxy {
		public BillColumnDIYConfigServiceProxy() : base("CarpaServer/CarpaServer.Common.BillColumnDIYConfigService.ajax") { }
		public void SaveConfig(int billtype, bool useToAllOperator, IList saveData, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("SaveConfig", new HashObject(new string[] {"billtype", "useToAllOperator", "saveData"}, billtype, useToAllOperator, saveData), onSuccess);
		}
	}
}
