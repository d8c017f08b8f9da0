using Carpa.Net;

namespace CarpaServer.Test.SQLiteDemo.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class SSaleOrderBillPlusServiceProxy : PageServiceProxy
	{
		public SSaleOrderBillPlusServiceProxy() : base("CarpaServer/CarpaServer.Test.SQLiteDemo.SSaleOrderBillPlusService.ajax") { }
	} // End of class SSaleOrderBillPlusServiceProxy
} // End of namespace CarpaServer.Test.SQLiteDemo.Proxy
