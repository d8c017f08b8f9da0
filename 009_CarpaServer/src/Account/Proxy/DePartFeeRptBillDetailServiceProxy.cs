using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{	
	/// <summary>
	/// Service Fascade of DePartFeeRptBillDetailService.
	/// </summary>
	public class DePartFeeRptBillDetailServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of DePartFeeRptBillDetailService.
		/// </summary>
		public DePartFeeRptBillDetailServiceProxy():base("CarpaServer/CarpaServer.Account.DePartFeeRptBillDetailService.ajax"){}
	}
}
