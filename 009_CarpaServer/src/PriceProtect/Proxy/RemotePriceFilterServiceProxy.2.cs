/*
 * Proxy bound to the RemotePriceFilterService address. It declares no calls of its own, so only
 * what PageServiceProxy offers is available.
 */
using Carpa.Collections;
using Carpa.Drawing;
using Carpa.Net;
using Carpa.Styles;
using System.Windows.Controls;

namespace CarpaServer.PriceProtect.Proxy
{
	using Carpa.Net;


	public class RemotePriceFilterServiceProxy : PageServiceProxy
	{
		public RemotePriceFilterServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.RemotePriceFilterService.ajax")
		{
		}
	}
}
