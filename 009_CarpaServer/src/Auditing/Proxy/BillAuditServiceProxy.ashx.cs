/*
 * Client-side wrapper for the bill audit service, holding no state of its own. Each method packs
 * its arguments into a HashObject, pairing the key array and value array by position. It then
 * passes the operation name, that object and the success callback to the inherited Invoke.
 * RefreshAuditingInfo expects a hash object back, while both flow methods expect a string.
 */
using Carpa.Net;

namespace CarpaServer.Auditing.Proxy
{
    public class BillAuditServiceProxy : PageServiceProxy
    {
        public BillAuditServiceProxy()
            : base("CarpaServer/CarpaServer.Auditing.BillAuditService.ajax")
        {
        }

        public void RefreshAuditingInfo(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke("RefreshAuditingInfo", new Carpa.Collections.HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess);
        }

        public void StartAuditFlow(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke("StartAuditFlow", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void StopAuditFlow(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke("StopAuditFlow", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
