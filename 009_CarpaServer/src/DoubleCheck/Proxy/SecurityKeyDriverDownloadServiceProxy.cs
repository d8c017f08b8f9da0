/*
 * Declares a page service proxy with no extra calls; its constructor fixes the ajax path it uses.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.DoubleCheck.Proxy
{
	public class SecurityKeyDriverDownloadServiceProxy : PageServiceProxy
	{
		public SecurityKeyDriverDownloadServiceProxy():base("CarpaServer/CarpaServer.DoubleCheck.SecurityKeyDriverDownloadService.ajax")
		{}
	}
}
