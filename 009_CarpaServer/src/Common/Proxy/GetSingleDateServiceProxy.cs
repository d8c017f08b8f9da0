/*
 * Client proxy bound to the GetSingleDateService ajax path, declaring only its constructor.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	public class GetSingleDateServiceProxy : PageServiceProxy
	{
		public GetSingleDateServiceProxy():
			base("CarpaServer/CarpaServer.Common.GetSingleDateService.ajax")
		{
		}
	}
}
