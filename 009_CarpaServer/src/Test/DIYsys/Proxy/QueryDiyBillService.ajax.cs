/*
 * Binds a page service proxy to its server path and declares no calls.
 */
namespace CarpaServer.Test.DIYsys.Proxy
{
    public class QueryDiyBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        public QueryDiyBillServiceProxy() : base("CarpaServer/CarpaServer.Test.DIYsys.QueryDiyBillService.ajax") { }
    }
}
