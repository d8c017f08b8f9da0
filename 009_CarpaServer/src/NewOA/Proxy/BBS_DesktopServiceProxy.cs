/*
 * Client proxy whose GetTakeWebService call sends an empty HashObject and hands an untyped object
 * reply to onSuccess.
 */
namespace CarpaServer.NewOA.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class BBS_DesktopServiceProxy : PageServiceProxy
    {

        public BBS_DesktopServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_DesktopService.ajax")
        {
        }

        public void GetTakeWebService(WebServiceSucceedEventHandler<object> onSuccess)
        {
            this.Invoke<object>("GetTakeWebService", new HashObject(), onSuccess, null);
        }
    }
}
