/*
 * Points a page service proxy at the QP_SaleAndRepairLineService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Vch.Proxy
{
	public class QP_SaleAndRepairLineServiceProxy : PageServiceProxy
	{
		public QP_SaleAndRepairLineServiceProxy()  : base("CarpaServer/CarpaServer.QP.Vch.QP_SaleAndRepairLineService.ajax")
		{
		}

	}
}
