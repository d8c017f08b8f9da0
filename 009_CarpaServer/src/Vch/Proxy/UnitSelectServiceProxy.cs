/*
 * Client proxy exposing no methods of its own; it only gives the base page proxy the service's
 * .ajax path.
 */
namespace CarpaServer.vch.Proxy {
    #region UnitSelectServiceProxy
    /// <summary>
    /// UnitSelect
    /// </summary>
    public class UnitSelectServiceProxy : Carpa.Net.PageServiceProxy {
        public UnitSelectServiceProxy() : base("CarpaServer/CarpaServer.vch.UnitSelectService.ajax") {}
    }
    #endregion

}
