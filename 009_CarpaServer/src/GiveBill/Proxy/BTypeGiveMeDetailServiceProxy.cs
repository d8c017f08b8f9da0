/*
 * Declares a page service proxy with only a constructor that passes its ajax path to the base.
 */
using Carpa.Net;
using Carpa.Session;
using Carpa.Collections;
namespace CarpaServer.GiveBill.Proxy
{
	public class BTypeGiveMeDetailServiceProxy : PageServiceProxy
	{
		public BTypeGiveMeDetailServiceProxy():base("CarpaServer/CarpaServer.GiveBill.BTypeGiveMeDetailService.ajax")
		{}
	}
}
