/*
 * Hands PageServiceProxy a fixed service path string; the class adds no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.AC.Proxy
{
	public class DeletedInvalidVoucherBillMsgTipServiceProxy : PageServiceProxy
	{
		public DeletedInvalidVoucherBillMsgTipServiceProxy()
		: base("CarpaServer/CarpaServer.AC.DeletedInvalidVoucherBillMsgTipService.ajax")
		{		}
	}

}
