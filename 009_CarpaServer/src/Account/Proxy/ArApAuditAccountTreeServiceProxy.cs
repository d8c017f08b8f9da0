/*
 * Client proxy tied to the ArApAuditAccountTreeService ajax address, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// ArApAuditAccountTreeServiceProxy
	/// </summary>
	public class ArApAuditAccountTreeServiceProxy : PageServiceProxy
	{
		public ArApAuditAccountTreeServiceProxy() : base("CarpaServer/CarpaServer.Account.ArApAuditAccountTreeService.ajax") { }
		
	}
}
