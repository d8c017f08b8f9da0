/*
 * Client-side proxy for a page service's ajax endpoint: Save sends a list and a content string,
 * then reports the service's boolean result to a callback.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;
//代理类
namespace CarpaServer.Base.Proxy
{
    public class OM_PtypeClassManageEditServiceProxy : PageServiceProxy
    {
        public OM_PtypeClassManageEditServiceProxy() : base("CarpaServer/CarpaServer.Base.OM_PtypeClassManageEditService.ajax") { }

        public void Save(IList list, string content, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The argument names and values are given as two parallel arrays.
            this.Invoke<bool>("Save", new HashObject(new string[] { "list", "content" }, new object[] { list, content }), onSuccess);
        }
    }
}
