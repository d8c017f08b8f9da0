/*
 * Proxies the remote PosAllotApplyService with two calls that take only handlers, each passing a
 * database string alongside its main argument.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy
{
    using CarpaServer;

    public class PosAllotApplyServiceProxy : PageServiceProxy
    {
        public PosAllotApplyServiceProxy()
            : base("CarpaServer/CarpaServer.Pos.PosAllotApplyService.ajax")
        {
        }

        public void SavePosAllotApply(string allotapplystring, string database, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // allotapplystring and database are paired by index with their keys, and the handler
            // is typed to IHashObject.
            this.Invoke("SavePosAllotApply", new HashObject(new string[] { "allotapplystring", "database" }, new object[] { allotapplystring, database }), onSuccess);
        }

        public void GetDtypeIDForPosAllotApply(string usercode, string database, WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke("GetDtypeIDForPosAllotApply", new HashObject(new string[] { "usercode",
                "database" }, new object[] { usercode, database }), onSuccess);
        }

    }
}
