/*
 * Client-side proxy for the OM_PtypeClassManageEditService page service, which binds the base
 * proxy to that service's ajax path and exposes one remote Save call.
 */
namespace CarpaServer.Base.Proxy {
    using System;
    using System.Collections;
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;
    
    /// <summary>
    /// Generated from service class "CarpaServer.Base.OM_PtypeClassManageEditService".
    /// </summary>
    public class OM_PtypeClassManageEditServiceProxy : PageServiceProxy {
        #region Construction
    
        public OM_PtypeClassManageEditServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.OM_PtypeClassManageEditService.ajax") {
        }
        
        #endregion
        /// <summary>
        /// Pairs the arguments by position with the keys "list" and "content" in a HashObject,
        /// invokes the remote "Save" method, and hands its Boolean result to onSuccess.
        /// </summary>
        public void Save(IList list, System.String content, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
            this.Invoke<System.Boolean>("Save", 
                    new HashObject(new string[] {"list", "content"}, new object[] {
                list, 
                content}), 
                    onSuccess);
        }
    }
}
