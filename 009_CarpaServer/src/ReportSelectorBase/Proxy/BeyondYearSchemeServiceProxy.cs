/*
 * Adds no methods of its own and only supplies a fixed service path to PageServiceProxy.
 */
namespace CarpaServer.ReportSelectorBase.Proxy {

	public class BeyondYearSchemeServiceProxy : Carpa.Net.PageServiceProxy {

		public BeyondYearSchemeServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.BeyondYearSchemeService.ajax") {}
	}
}
