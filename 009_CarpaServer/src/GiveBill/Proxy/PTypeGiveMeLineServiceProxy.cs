/*
 * Client-side proxy bound to the PTypeGiveMeLine service address, with no call methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.GiveBill.Proxy
{
	public class PTypeGiveMeLineServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PTypeGiveMeLineServiceProxy() : base("CarpaServer/CarpaServer.GiveBill.PTypeGiveMeLineService.ajax")
		{
		}
	}
}
