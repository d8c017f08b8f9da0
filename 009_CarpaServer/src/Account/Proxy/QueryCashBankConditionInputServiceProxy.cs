/*
 * Declares a page service proxy with nothing but a constructor that passes its ajax path to the
 * base.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy
{
	public class QueryCashBankConditionInputServiceProxy : PageServiceProxy
	{
		public QueryCashBankConditionInputServiceProxy():base("CarpaServer/CarpaServer.Account.QueryCashBankConditionInputService.ajax")
		{}
	}
}
