/*
 * Page service proxy bound to the QP Stat StatBtypeSaleAnsiService ajax endpoint, with no calls of
 * its own.
 */
namespace CarpaServer.QP.Stat.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class StatBtypeSaleAnsiServiceProxy : PageServiceProxy
	{
 public StatBtypeSaleAnsiServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StatBtypeSaleAnsiService.ajax")
 {
 }
	}
}
