/*
 * Client proxy adding no remote methods; it only binds the base page proxy to this service's .ajax
 * path.
 */
namespace CarpaServer.Buy.Proxy {
    #region QryExchangeStatServiceProxy
    /// <summary>
    /// 供应商折扣查询
    /// </summary>
    public class QryExchangeStatServiceProxy : Carpa.Net.PageServiceProxy {
        public QryExchangeStatServiceProxy() : base("CarpaServer/CarpaServer.Buy.QryExchangeStatService.ajax") {}
    }
    #endregion

}
