/*
 * Points a page proxy at the QrySearchArListService ajax endpoint and declares no calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class QrySearchArListServiceProxy : PageServiceProxy
	{
		public QrySearchArListServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.QrySearchArListService.ajax"){}
	}
}
