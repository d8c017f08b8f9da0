/*
 * Asks the CashBankAccountDetailService for a balance by branch, account type and start date. The
 * string reply arrives only through the callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	public class CashBankAccountDetailServiceProxy : PageServiceProxy
	{
		public CashBankAccountDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.CashBankAccountDetailService.ajax"){}
		
		public void GetBalanceValue(string branchid, string atypeid, string startDate, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// startDate is sent as the caller's string without any parsing, so its format is
			// whatever the caller supplies.
			Invoke<string>("GetBalanceValue", new HashObject(new string[]{"branchid", "atypeid", "startDate"}, new object[]{branchid, atypeid, startDate}), onSuccess, null);
		}
	}
}
