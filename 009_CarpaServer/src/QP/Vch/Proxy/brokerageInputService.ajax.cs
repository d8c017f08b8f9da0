/*
 * Binds a page service proxy to its server path and declares no calls.
 */
namespace CarpaServer.QP.Vch.Proxy
{
    public class brokerageInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public brokerageInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.brokerageInputService.ajax") { }
    }
}
