/*
 * Client proxy for the auditing service; each method wraps its arguments in a HashObject keyed by
 * the listed parameter names and calls Invoke asynchronously, so results come back only through
 * onSuccess.
 */
namespace CarpaServer.Auditing.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;

    public class BillAuditServiceProxy : PageServiceProxy
    {

        public BillAuditServiceProxy()
            : base("CarpaServer/CarpaServer.Auditing.BillAuditService.ajax")
        {
        }
        
        public void RefreshAuditingInfo( string stypeid ,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            this.Invoke<IHashObject>("RefreshAuditingInfo", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
        }
        
        /// <summary>
        /// StartAuditFlow and StopAuditFlow send the same single data key and expect a string
        /// reply; only the remote method name differs.
        /// </summary>
        public void StartAuditFlow( IHashObject data ,WebServiceSucceedEventHandler<string> onSuccess )
        {
            this.Invoke<string>("StartAuditFlow", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        
        public void StopAuditFlow( IHashObject data ,WebServiceSucceedEventHandler<string> onSuccess )
        {
            this.Invoke<string>("StopAuditFlow", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
