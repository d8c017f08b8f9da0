/*
 * Points the base page proxy at its .ajax address and adds DelData, StopData and StartData, which
 * differ only in the remote method name. Each sends one data object under the "data" key and
 * reports an int through onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Vip.Proxy
{
    public class ZalbenixQryCardTypeServiceProxy : PageServiceProxy
    {
        public ZalbenixQryCardTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Vip.ZalbenixQryCardTypeService.ajax")
        {
        }

        public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DelData", new HashObject(new string[] { "data" }, data), onSuccess, null);
        }

        public void StopData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("StopData", new HashObject(new string[] { "data" }, data), onSuccess, null);
        }

        public void StartData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("StartData", new HashObject(new string[] { "data" }, data), onSuccess, null);
        }
    }
}
