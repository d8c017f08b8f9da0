/*
 * Client proxy tied to the AccessVoucherForCapitalService ajax address, with no calls beyond those
 * inherited from PageServiceProxy.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
	/// <summary>
	/// AccessVoucherForCapitalServiceProxy
	/// </summary>
	public class AccessVoucherForCapitalServiceProxy : PageServiceProxy
	{
		public AccessVoucherForCapitalServiceProxy() : base("CarpaServer/CarpaServer.AC.AccessVoucherForCapitalService.ajax") { }
		
	}
}
