/*
 * Client proxy tied to the CheckAccountService ajax address; it declares no calls of its own and
 * uses none of its extra imports.
 */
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
	/// CheckAccountServiceProxy
	/// </summary>
	public class CheckAccountServiceProxy : PageServiceProxy
	{
		public CheckAccountServiceProxy() : base("CarpaServer/CarpaServer.Account.CheckAccountService.ajax") { }
		
	}
}
