/*
 * Binds a page service proxy to its server path, with no calls declared.
 */
namespace CarpaServer.Proxy
{
    public class BrandMonthFXServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BrandMonthFXServiceProxy() : base("CarpaServer/CarpaServer.BrandMonthFXService.ajax") { }
    }
}
