/*
 * Declares no operations of its own and only fixes the service path.
 */
namespace CarpaServer.Stat.Proxy {

	public class StatLoseBtypeAnsiChartServiceProxy : Carpa.Net.PageServiceProxy {

		public StatLoseBtypeAnsiChartServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatLoseBtypeAnsiChartService.ajax") {}
	}
}
