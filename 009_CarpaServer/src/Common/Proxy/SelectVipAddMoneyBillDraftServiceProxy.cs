/*
 * Binds a page service proxy to the SelectVipAddMoneyBillDraftService ajax path and declares no
 * remote calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	public class SelectVipAddMoneyBillDraftServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SelectVipAddMoneyBillDraftServiceProxy() : base("CarpaServer/CarpaServer.Common.SelectVipAddMoneyBillDraftService.ajax")
		{
		}
	}
}
