using Carpa;
using Carpa.Collections;
using Carpa.Data;
using Carpa.Extend;
using Carpa.Net;
using Galbenia.Web;
using Galbenia.Web.Security;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// CashBankCombDetailsServiceProxy
	/// </summary>
	public class CashBankCombDetailsServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Only the service address is set; all call handling comes from the base proxy.
		/// </summary>
		public CashBankCombDetailsServiceProxy() : base("CarpaServer/CarpaServer.Account.CashBankCombDetailsService.ajax") { }
		
	}
}
