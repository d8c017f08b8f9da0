/*
 * Binds a page service proxy to its server path, declaring no calls.
 */
namespace CarpaServer.Base.Proxy
{
    public class QueryConServiceProxy : Carpa.Net.PageServiceProxy
    {
        public QueryConServiceProxy() : base("CarpaServer/CarpaServer.Base.QueryConService.ajax") { }
    }
}
