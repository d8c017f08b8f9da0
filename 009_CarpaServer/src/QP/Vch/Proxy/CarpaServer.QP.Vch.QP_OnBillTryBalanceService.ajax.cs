/*
 * Points a page service proxy at the QP_OnBillTryBalanceService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Vch.Proxy
{
	public class QP_OnBillTryBalanceServiceProxy : PageServiceProxy
	{
		public QP_OnBillTryBalanceServiceProxy()  : base("CarpaServer/CarpaServer.QP.Vch.QP_OnBillTryBalanceService.ajax")
		{
		}

	}
}
