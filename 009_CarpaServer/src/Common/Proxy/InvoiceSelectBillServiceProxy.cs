/*
 * Client proxy for the Common InvoiceSelectBillService ajax endpoint with one call,
 * SaveUserConfigData, which sends five strings under their parameter names and reports completion
 * through an untyped callback that receives no result.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	public class InvoiceSelectBillServiceProxy : PageServiceProxy
	{
		public InvoiceSelectBillServiceProxy() : base("CarpaServer/CarpaServer.Common.InvoiceSelectBillService.ajax") { }

		public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("SaveUserConfigData",new Carpa.Collections.HashObject(new string[] { "url","loadbilltype","begindate","loadbillstate","nflag" },new object[] { url,loadbilltype,begindate,loadbillstate,nflag }),onSuccess,null);
		}
	} // End of class InvoiceSelectBillServiceProxy
} // End of namespace CarpaServer.Common.Proxy
