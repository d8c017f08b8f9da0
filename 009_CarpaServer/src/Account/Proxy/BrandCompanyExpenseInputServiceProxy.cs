/*
 * Client proxy tied to the BrandCompanyExpenseInputService ajax address, adding no calls of its
 * own to PageServiceProxy.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// BrandCompanyExpenseInputServiceProxy
	/// </summary>
	public class BrandCompanyExpenseInputServiceProxy : PageServiceProxy
	{
		public BrandCompanyExpenseInputServiceProxy() : base("CarpaServer/CarpaServer.Account.BrandCompanyExpenseInputService.ajax") { }
		
	}
}
