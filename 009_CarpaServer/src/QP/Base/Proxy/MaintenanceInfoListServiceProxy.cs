/*
 * Serves a tree-and-list page through one remote service. GetTree fetches the tree as an untyped
 * object, FindTreeNodeData lists the rows for a typeid, and DelData sends a data hash object. All
 * three report only through callbacks, and DelData's callback type takes no result value.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
    public class MaintenanceInfoListServiceProxy : PageServiceProxy {
        public MaintenanceInfoListServiceProxy():base("CarpaServer/CarpaServer.QP.Base.MaintenanceInfoListService.ajax"){}
        public void GetTree(WebServiceSucceedEventHandler<object> onSuccess) {
            base.Invoke<object>("GetTree",new HashObject(),onSuccess,null);
        }
        public void FindTreeNodeData(string typeid,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("FindTreeNodeData",new HashObject(new String[]{"typeid"},typeid),onSuccess,null);
        }
        public void DelData(Carpa.Collections.IHashObject data,WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("DelData",new HashObject(new String[]{"data"},data),onSuccess,null);
        }
    }
}
