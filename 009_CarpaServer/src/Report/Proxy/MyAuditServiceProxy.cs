using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's MyAudit page.
    /// </summary>
    public class MyAuditServiceProxy : PageServiceProxy
    {
        public MyAuditServiceProxy()
            : base("CarpaServer/CarpaServer.Report.MyAuditService.ajax")
        {
        }

        public void DoAudit(Carpa.Collections.IHashObject sdata, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DoAudit", new Carpa.Collections.HashObject(new string[] { "sdata" }, new object[] { sdata }), onSuccess);
        }

        public int GetCanChangeOrder(int vchcode, int vchtype)
        {
            return base.Invoke<int>("GetCanChangeOrder", new Carpa.Collections.HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }));
        }

        public System.Collections.IList GetDetailGridDataSourse(Carpa.Collections.IHashObject _queryParams)
        {
            return base.Invoke<System.Collections.IList>("GetDetailGridDataSourse", new Carpa.Collections.HashObject(new string[] { "_queryParams" }, new object[] { _queryParams }));
        }

        public Carpa.Collections.IHashObject NeedAudit(int hightaudit, int canAudit, int vchtype, Carpa.Collections.IHashObject rowdata, int orderType)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("NeedAudit", new Carpa.Collections.HashObject(new string[] { "hightaudit", "canAudit", "vchtype", "rowdata", "orderType" }, new object[] { hightaudit, canAudit, vchtype, rowdata, orderType }));
        }
    }
}
