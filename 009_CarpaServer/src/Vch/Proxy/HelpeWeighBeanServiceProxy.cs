/*
 * Declares a page service proxy that adds no calls and only sets its ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy
{
	public class HelpeWeighBeanServiceProxy : PageServiceProxy
	{
		public HelpeWeighBeanServiceProxy():base("CarpaServer/CarpaServer.Vch.HelpeWeighBeanService.ajax")
		{}
	}
}
