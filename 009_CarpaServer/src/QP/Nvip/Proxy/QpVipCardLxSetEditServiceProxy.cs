using Carpa.Collections;
using Carpa.Net;
using CarpaServer.QP.Proxy;

namespace CarpaServer.QP.Nvip.Proxy
{
	/// <summary>
	/// Client-side proxy whose base is GridModelServiceProxy, given this service's address string.
	/// </summary>
	public class QpVipCardLxSetEditServiceProxy : CarpaServer.QP.Proxy.GridModelServiceProxy
	{
		public QpVipCardLxSetEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.QpVipCardLxSetEditService.ajax")
		{
		}
	}
}
