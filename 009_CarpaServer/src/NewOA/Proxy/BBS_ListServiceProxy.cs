/*
 * Client proxy with one asynchronous call, CheckCol, that sends a single data entry and passes the
 * bool reply to onSuccess.
 */
namespace CarpaServer.NewOA.Proxy{
    using Carpa.Collections;
    using Carpa.Net;
    using System.ServiceModel;


    public class BBS_ListServiceProxy : PageServiceProxy
    {

        public BBS_ListServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_ListService.ajax")
        {
        }

        public void CheckCol(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("CheckCol", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
