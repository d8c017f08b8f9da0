/*
 * Client proxy bound to the InsuranceitemsQueryLineService ajax path, adding no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
	public class InsuranceitemsQueryLineServiceProxy : PageServiceProxy
	{
		public InsuranceitemsQueryLineServiceProxy():
			base("CarpaServer/CarpaServer.QP.Repair.InsuranceitemsQueryLineService.ajax")
		{
		}
	}
}
