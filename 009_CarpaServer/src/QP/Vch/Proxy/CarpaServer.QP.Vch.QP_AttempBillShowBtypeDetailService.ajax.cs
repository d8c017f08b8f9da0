/*
 * Points a page service proxy at the QP_AttempBillShowBtypeDetailService path; it adds no remote
 * methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Vch.Proxy
{
	public class QP_AttempBillShowBtypeDetailServiceProxy : PageServiceProxy
	{
		public QP_AttempBillShowBtypeDetailServiceProxy()  : base("CarpaServer/CarpaServer.QP.Vch.QP_AttempBillShowBtypeDetailService.ajax")
		{
		}

	}
}
