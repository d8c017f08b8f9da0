/*
 * Page service proxy bound to the Belvovel UploadProducteInputService ajax endpoint, with no calls
 * of its own.
 */
namespace CarpaServer.Belvovel.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class UploadProducteInputServiceProxy : PageServiceProxy
	{
 public UploadProducteInputServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.UploadProducteInputService.ajax")
 {
 }
	}
}
