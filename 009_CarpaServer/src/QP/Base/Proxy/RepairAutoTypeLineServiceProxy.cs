/*
 * Client proxy bound to the RepairAutoTypeLineService ajax path, declaring only the constructor.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Base.Proxy
{
	public class RepairAutoTypeLineServiceProxy : PageServiceProxy
	{
		public RepairAutoTypeLineServiceProxy():
			base("CarpaServer/CarpaServer.QP.Base.RepairAutoTypeLineService.ajax")
		{
		}
	}
}
