/*
 * Proxy tied to the SaleTypeGatherDetailBaseService address. Only the constructor is declared, so
 * all calls come from PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Drawing;
using Carpa.Net;
using Carpa.Styles;
using System.Windows.Controls;

namespace CarpaServer.Stat.Proxy
{
	using Carpa.Net;


	public class SaleTypeGatherDetailBaseServiceProxy : PageServiceProxy
	{
		public SaleTypeGatherDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.SaleTypeGatherDetailBaseService.ajax")
		{
		}
	}
}
