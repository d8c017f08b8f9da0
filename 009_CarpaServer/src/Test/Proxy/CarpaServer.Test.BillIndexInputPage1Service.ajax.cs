/*
 * Passes its service path to the base constructor and defines no calls.
 */
using Carpa.Net;

namespace CarpaServer.Test.Proxy
{
	public class BillIndexInputPage1ServiceProxy : PageServiceProxy
	{
		public BillIndexInputPage1ServiceProxy()
			: base("CarpaServer/CarpaServer.Test.BillIndexInputPage1Service.ajax")
		{
		}
	}
}
