/*
 * Client proxy exposing no methods of its own; the constructor only supplies the server .ajax
 * path.
 */
namespace CarpaServer.Pos.Proxy {
    #region PosCountServiceProxy
    /// <summary>
    /// PosCount
    /// </summary>
    public class PosCountServiceProxy : Carpa.Net.PageServiceProxy {
        public PosCountServiceProxy() : base("CarpaServer/CarpaServer.Pos.PosCountService.ajax") {}
    }
    #endregion

}
