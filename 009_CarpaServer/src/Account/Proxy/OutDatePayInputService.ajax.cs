/*
 * Ties a page service proxy to its server path; it declares no calls of its own.
 */
namespace CarpaServer.Account.Proxy
{
    public class OutDatePayInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public OutDatePayInputServiceProxy() : base("CarpaServer/CarpaServer.Account.OutDatePayInputService.ajax") { }
    }
}
