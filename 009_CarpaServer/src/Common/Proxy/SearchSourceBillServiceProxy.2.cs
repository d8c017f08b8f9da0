/*
 * Wraps the remote SaveUserConfigData call on the SearchSourceBillService ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class SearchSourceBillServiceProxy : PageServiceProxy
	{
		public SearchSourceBillServiceProxy() : base("CarpaServer/CarpaServer.Common.SearchSourceBillService.ajax")
		{}
		public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, WebServiceSucceedEventHandler onSuccess)
		{
			// All five values go as strings, paired by position with keys of the same names, and
			// the non-generic handler declares no result.
			Invoke("SaveUserConfigData", new HashObject(new string[]{"url","loadbilltype","begindate","loadbillstate","nflag"}, new object[]{url,loadbilltype,begindate,loadbillstate,nflag}), onSuccess);
			
		}
	}
}
