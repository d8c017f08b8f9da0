/*
 * Client proxy adding no remote methods; its constructor only binds the base page proxy to this
 * .ajax path.
 */
namespace CarpaServer.vch.Proxy {
    #region ShowAccountSubjectServiceProxy
    /// <summary>
    /// ShowAccountSubject
    /// </summary>
    public class ShowAccountSubjectServiceProxy : Carpa.Net.PageServiceProxy {
        public ShowAccountSubjectServiceProxy() : base("CarpaServer/CarpaServer.vch.ShowAccountSubjectService.ajax") {}
    }
    #endregion

}
