/*
 * Points a PageServiceProxy at the Ac_ItemsCondititonService ajax path and adds no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	public class Ac_ItemsCondititonServiceProxy :   PageServiceProxy
	{
		public Ac_ItemsCondititonServiceProxy():base("CarpaServer/CarpaServer.Base.Ac_ItemsCondititonService.ajax")
        {
		}
	}
}
