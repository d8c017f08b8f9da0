// Written after TcBillServiceProxy (a bill proxy that takes its calls from the proxy of its kind and only supplies its path) for the commission rule bill NewTcBillAction opens (Vch/NewTcBill.gaml), whose calls are those of NewTcBillDataServiceProxy.
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	/// <summary>
	/// Inherits all calls from the commission bill proxy and only supplies the path.
	/// </summary>
	public class NewTcBillServiceProxy : NewTcBillDataServiceProxy {
		public NewTcBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.NewTcBillService.ajax") { }
	}
}
