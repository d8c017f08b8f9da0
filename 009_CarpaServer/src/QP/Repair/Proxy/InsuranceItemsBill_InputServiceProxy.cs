using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// Client-side proxy bound to the InsuranceItemsBill_Input service address, with no call
	/// methods.
	/// </summary>
	public class InsuranceItemsBill_InputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public InsuranceItemsBill_InputServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.InsuranceItemsBill_InputService.ajax")
		{
		}
	}
}
