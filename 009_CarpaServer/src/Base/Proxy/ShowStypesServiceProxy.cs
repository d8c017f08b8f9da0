/*
 * Binds PageServiceProxy to the ShowStypesService endpoint path; no service calls are declared.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base;

namespace CarpaServer.Base.Proxy
{
	public class ShowStypesServiceProxy : PageServiceProxy
	{
		public ShowStypesServiceProxy()
			: base("CarpaServer/CarpaServer.Base.ShowStypesService.ajax")
		{
		}

	}
}
