/*
 * Binds a PageServiceProxy to the GiveBillGlCxDetailService ajax endpoint and declares no further
 * calls.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.GiveBill.Proxy
{
	public class GiveBillGlCxDetailServiceProxy : Carpa.Net.PageServiceProxy
	{
		public GiveBillGlCxDetailServiceProxy() : base("CarpaServer/CarpaServer.GiveBill.GiveBillGlCxDetailService.ajax"){}
	}
}
