/*
 * Binds a client proxy to the EditCommentService path; it declares no methods and relies entirely
 * on PageServiceProxy.
 */
namespace CarpaServer.Vch.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Vch.Proxy.EditCommentServiceProxy.
    /// </class>
    public class EditCommentServiceProxy : PageServiceProxy {

        public EditCommentServiceProxy() : base("CarpaServer/CarpaServer.Vch.EditCommentService.ajax") {
        }
    
    }
    
}
