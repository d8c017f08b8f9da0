using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// 应收条件录入
	/// </summary>
	public class QueryCashBankConditionInputServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 应收条件录入
		/// </summary>
		public QueryCashBankConditionInputServiceProxy()
		:base("CarpaServer/CarpaServer.Account.QueryCashBankConditionInputService.ajax")
		{
		}
	}
}
