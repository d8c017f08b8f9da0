/*
 * Client proxy for AcTotalExpressService, exposing one callback-based call that sends an
 * expression's name, bill type, SQL text and content, and reports a boolean result.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// AcTotalExpressServiceProxy
	/// </summary>
	public class AcTotalExpressServiceProxy : PageServiceProxy
	{
		public AcTotalExpressServiceProxy() : base("CarpaServer/CarpaServer.Account.AcTotalExpressService.ajax") { }
		
		
		// saveExpress
		public void saveExpress(string expName, string billtype, string sql, string content, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke("saveExpress", new Carpa.Collections.HashObject(new string[]{"expName", "billtype", "sql", "content"},new object[] {expName, billtype, sql, content}), onSuccess);
		}
		
	}
}
