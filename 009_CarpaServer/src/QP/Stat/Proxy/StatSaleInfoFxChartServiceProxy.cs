/*
 * Client proxy bound to the StatSaleInfoFxChartService ajax path, declaring only its constructor
 * here.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
	public class StatSaleInfoFxChartServiceProxy : PageServiceProxy
	{
		public StatSaleInfoFxChartServiceProxy():
			base("CarpaServer/CarpaServer.QP.Stat.StatSaleInfoFxChartService.ajax")
		{
		}
	}
}
