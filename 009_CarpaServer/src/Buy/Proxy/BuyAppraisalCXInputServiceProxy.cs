/*
 * Binds a page service proxy to the BuyAppraisalCXInputService ajax path and declares no remote
 * calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
	public class BuyAppraisalCXInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BuyAppraisalCXInputServiceProxy() : base("CarpaServer/CarpaServer.Buy.BuyAppraisalCXInputService.ajax")
		{
		}
	}
}
