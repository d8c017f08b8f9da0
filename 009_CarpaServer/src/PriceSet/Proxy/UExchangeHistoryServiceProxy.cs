/*
 * Client proxy with no methods of its own; its only job is to give the base page proxy this
 * service's .ajax path.
 */
namespace CarpaServer.PriceSet.Proxy {
    #region UExchangeHistoryServiceProxy
    /// <summary>
    /// 调价历史查询
    /// </summary>
    public class UExchangeHistoryServiceProxy : Carpa.Net.PageServiceProxy {
        public UExchangeHistoryServiceProxy() : base("CarpaServer/CarpaServer.PriceSet.UExchangeHistoryService.ajax") {}
    }
    #endregion

}
