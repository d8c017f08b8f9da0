/*
 * Binds a PageServiceProxy to the Test SQLiteRetailBillSelInfoService ajax endpoint and declares
 * no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Test.Proxy {
	public class SQLiteRetailBillSelInfoServiceProxy : PageServiceProxy {
		public SQLiteRetailBillSelInfoServiceProxy() : base("CarpaServer/CarpaServer.Test.SQLiteRetailBillSelInfoService.ajax") { }
	}
}
