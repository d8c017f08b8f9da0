/*
 * Binds PageServiceProxy to a service path; no methods are added.
 */
using Carpa.Net;

namespace CarpaServer.ImportOCX.Proxy
{
	public class DownLoadServiceProxy : PageServiceProxy
	{
		public DownLoadServiceProxy()
			: base("CarpaServer/CarpaServer.ImportOCX.DownLoadService.ajax")
		{
		}
	}
}
