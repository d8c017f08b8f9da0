/*
 * Client proxy for a server page service; it adds no methods of its own and only binds the base
 * class to the service's .ajax path.
 */
namespace CarpaServer.BillCenter.Proxy {
    #region AllBillTotalServiceProxy
    /// <summary>
    /// AllBillTotal
    /// </summary>
    public class AllBillTotalServiceProxy : Carpa.Net.PageServiceProxy {
        public AllBillTotalServiceProxy() : base("CarpaServer/CarpaServer.BillCenter.AllBillTotalService.ajax") {}
    }
    #endregion

}
