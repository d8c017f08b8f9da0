/*
 * Declares a proxy bound to its service path, with no calls of its own.
 */
namespace CarpaServer.QP.Stat.Proxy {
	public class StockPtypeBuyConfigServiceProxy : Carpa.Net.PageServiceProxy {
        public StockPtypeBuyConfigServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StockPtypeBuyConfigService.ajax") { }
    }
}
