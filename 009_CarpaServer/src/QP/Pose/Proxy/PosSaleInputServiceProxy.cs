/*
 * Binds a page service proxy to the PosSaleInputService ajax path and adds no calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Pose.Proxy
{
	public class PosSaleInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PosSaleInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosSaleInputService.ajax")
		{
		}
	}
}
