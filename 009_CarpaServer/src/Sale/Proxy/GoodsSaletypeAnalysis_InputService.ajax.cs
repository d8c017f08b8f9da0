/*
 * Points a page service proxy at its server path; no calls of its own are declared.
 */
namespace CarpaServer.Sale.Proxy
{
    public class GoodsSaletypeAnalysis_InputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public GoodsSaletypeAnalysis_InputServiceProxy() : base("CarpaServer/CarpaServer.Sale.GoodsSaletypeAnalysis_InputService.ajax") { }
    }
}
