/*
 * Proxy bound to the ThreeFinancialDataAnalysisService .ajax path. It declares no calls of its
 * own, so only the base class's members are available.
 */
namespace CarpaServer.AC.Proxy
{
    public class ThreeFinancialDataAnalysisServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ThreeFinancialDataAnalysisServiceProxy() : base("CarpaServer/CarpaServer.AC.ThreeFinancialDataAnalysisService.ajax")
        {
        }
    }
}
