/*
 * Sets up a proxy on its service path and defines no calls.
 */
namespace CarpaServer.QP.Vch.Proxy {
	public class TrendAnalysisChartServiceProxy : Carpa.Net.PageServiceProxy {
        public TrendAnalysisChartServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.TrendAnalysisChartService.ajax") { }
    }
}
