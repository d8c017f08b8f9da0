/*
 * Binds a proxy to the SendBillService address and adds no calls of its own.
 */
namespace CarpaServer.Test.Proxy {
	/// <summary>
	/// 服务代理类：SendBillServiceProxy
	/// </summary>
	public class SendBillServiceProxy : Carpa.Net.PageServiceProxy {
		public SendBillServiceProxy() : base("CarpaServer/CarpaServer.Test.SendBillService.ajax") { }
	}
}
