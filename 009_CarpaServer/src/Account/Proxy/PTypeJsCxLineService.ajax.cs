/*
 * Binds a page service proxy to its server path, with no calls declared here.
 */
namespace CarpaServer.Account.Proxy
{
    public class PTypeJsCxLineServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PTypeJsCxLineServiceProxy() : base("CarpaServer/CarpaServer.Account.PTypeJsCxLineService.ajax") { }
    }
}
