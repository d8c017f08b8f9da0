/*
 * Binds a proxy to the RepairOperationConditionService endpoint, with no methods beyond its
 * constructor.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.QP.Base.Proxy {
	public class RepairOperationConditionServiceProxy : Carpa.Net.PageServiceProxy {
		public RepairOperationConditionServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairOperationConditionService.ajax") {
		}
	}
}
