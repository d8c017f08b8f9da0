using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.UnionQuerySelectService (the upstream/downstream
    /// bill list of a bill), as the client page UnionQuerySelectAction calls it.
    /// </summary>
    public class UnionQuerySelectServiceProxy : PageServiceProxy
    {
        public UnionQuerySelectServiceProxy() : base("CarpaServer/CarpaServer.Base.UnionQuerySelectService.ajax") { }

        public void GetUnionQueryList(string operatorid, int right, int vchcode, int vchtype, int queryflag, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetUnionQueryList", new HashObject(new string[] { "operatorid", "right", "vchcode", "vchtype", "queryflag" }, new object[] { operatorid, right, vchcode, vchtype, queryflag }), onSuccess);
        }
    }
}
