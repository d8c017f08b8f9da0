/*
 * Client proxy tied to the CashBankCombDetailsService ajax address, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// CashBankCombDetailsServiceProxy
	/// </summary>
	public class CashBankCombDetailsServiceProxy : PageServiceProxy
	{
		public CashBankCombDetailsServiceProxy() : base("CarpaServer/CarpaServer.Account.CashBankCombDetailsService.ajax") { }
		
	}
}
