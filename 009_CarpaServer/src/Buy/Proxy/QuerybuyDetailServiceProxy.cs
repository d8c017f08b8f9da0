/*
 * Client proxy with no methods of its own; constructing it binds the base page proxy to the
 * service path.
 */
namespace CarpaServer.Buy.Proxy {
    #region QuerybuyDetailServiceProxy
    /// <summary>
    /// 采购执行单查询
    /// </summary>
    public class QuerybuyDetailServiceProxy : Carpa.Net.PageServiceProxy {
        public QuerybuyDetailServiceProxy() : base("CarpaServer/CarpaServer.Buy.QuerybuyDetailService.ajax") {}
    }
    #endregion

}
