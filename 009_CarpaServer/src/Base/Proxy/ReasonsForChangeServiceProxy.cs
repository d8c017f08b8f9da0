/*
 * Binds to the remote ReasonsForChangeService and offers one delete call that takes only a
 * handler.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    using CarpaServer;
    
    /// <summary>
    /// 修改原因服务器代理类
    /// </summary>
    public class ReasonsForChangeServiceProxy : PageServiceProxy
    {
        public ReasonsForChangeServiceProxy()
            : base("CarpaServer/CarpaServer.Base.ReasonsForChangeService.ajax")
        {
        }

        public void doDeleted(int nid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // nid is boxed into the values array under the key nid, and the handler is typed to
            // bool.
            this.Invoke("doDeleted", new HashObject(new string[] { "nid" }, new object[] { nid }), onSuccess);
        }
    }
}
